/*
 * Pins the object to the left or right screen edge at start; the left one later hands its
 * healthBar child to the camera.
 */
using UnityEngine;


public class positionerScript : MonoBehaviour
{
    public bool Left;

    void Start()
    {
        // Half the visible width of an orthographic camera is aspect times orthographicSize.
        float ratio = Camera.main.aspect * Camera.main.orthographicSize;
        Vector3 pos = transform.position;

        if (Left == false)
        {
            pos.x = ratio;
        }
        else
        {
            pos.x = -ratio;
            Invoke("detachHealthBar", 2f);
        }

        transform.position = pos;
    }

    void detachHealthBar()
    {
        Transform _HealthBar = transform.FindChild("healthBar");
        transform.DetachChildren();
        _HealthBar.parent = Camera.main.transform;

        this.GetComponent<positionerScript>().enabled = false;
        
    }
}
