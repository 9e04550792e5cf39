// Part of the example's game scene, not of the game's scripts: the camera follows the run,
// keeping santa at the left of the screen.
using UnityEngine;

public class cameraFollow : MonoBehaviour
{
	public Transform target;
	public float ahead = 5f;

	void Update ()
	{
		Vector3 pos = transform.position;
		pos.x = target.position.x + ahead;
		transform.position = pos;
	}
}
