using UnityEngine;

public class snowFlakeScript : MonoBehaviour
{
	public bool reverse; // true/false to make rotation counter clockwise instead of clockwise

	void Update ()
	{
		// 2 degrees per frame; at 60 fps that is 120 degrees a second.
		transform.Rotate(0,0,reverse ? -2 : 2);
	}
}
