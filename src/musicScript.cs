/*
 * Starts the attached AudioSource on load only if music is enabled.
 */
using UnityEngine;

public class musicScript : MonoBehaviour
{

    void Start()
    {
        if (staticScript.musicEnabled == true)
        {
            GetComponent<AudioSource>().Play();
        }
    }

}
