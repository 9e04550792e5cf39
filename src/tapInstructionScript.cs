/*
 * Removes its own GameObject three seconds after it starts.
 */
using UnityEngine;

public class tapInstructionScript : MonoBehaviour
{
	void Start ()
	{
		Destroy(gameObject,3);
	}
}
