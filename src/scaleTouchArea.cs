/*
 * Sizes this GUI texture to the same gift button strip that santaController uses for taps.
 */
using UnityEngine;

public class scaleTouchArea : MonoBehaviour
{
    private void Start ()
    {
        base.guiTexture.pixelInset = new Rect (!staticScript.giftButtonIsOnLeft ? Screen.width * 0.875f : 0f, 0f, Screen.width * 0.125f, Screen.height * 0.875f);
    }
}
