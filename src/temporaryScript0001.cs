/*
 * Each Q press sets 2D gravity to (0, current y minus 7) and prints it, so -9.81 becomes -16.81.
 */
using UnityEngine;

public class temporaryScript0001 : MonoBehaviour
{
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Q))
		{
			Vector2 temp = Vector2.zero;
			temp.y = Physics2D.gravity.y + -7;
			Physics2D.gravity = temp;
			print(Physics2D.gravity);
		}
	}
}
