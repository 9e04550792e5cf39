/*
 * Moves the object to a fixed height on start, keeping its x and z.
 */
using UnityEngine;

public class temp002 : MonoBehaviour
{
	void Start () 
	{
		transform.position = new Vector3(transform.position.x,1.702937f,transform.position.z);
	}
}
