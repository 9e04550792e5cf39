/*
 * Floats the balloon upward at 2 units per second and destroys it above y 6.
 */
using UnityEngine;

public class powerUpBalloonScript : MonoBehaviour
{

    void Update()
    {
        transform.Translate(Vector3.up * 2 * Time.deltaTime);

        if (transform.position.y > 6)
        {
            Destroy(this.gameObject);
        }
    }


}
