/*
 * Destroys the star once it trails the object named santa by over 10 units on x.
 */
using UnityEngine;

public class starSelfDestroy : MonoBehaviour
{
	private Transform santa;

	void Start ()
	{
		santa = GameObject.Find("santa").transform;
	}
	
	void Update ()
	{
		if (transform.position.x < santa.position.x - 10)
		{
			Destroy(gameObject);
		}
	}
}
