/*
 * Scales the font size once by screen height relative to 720, then removes itself.
 */
using UnityEngine;

public class resizeGuiText : MonoBehaviour {

	void Start () {

        guiText.fontSize = (int)Mathf.Round(guiText.fontSize * (Mathf.Round(Screen.height / 720f * 1000)) / 1000);
        Destroy(this);
	}
	

}
