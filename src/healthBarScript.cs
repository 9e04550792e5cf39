/*
 * Polls santa's health once a second and redraws a GUI texture bar whose colour and width follow
 * it.
 */
using UnityEngine;

public class healthBarScript : MonoBehaviour {

	public Texture2D barGreen;
	public Texture2D barOrange;
	public Texture2D barRed;
	private santaController _santa;

	// Use this for initialization
	void Start () {
		_santa = GameObject.Find("santa").GetComponent<santaController>();
		guiTexture.texture = barGreen;
		InvokeRepeating("updateHealth", 1.0f, 1.0f);
	}

	void updateHealth () {
		if(_santa.health > 67)
			guiTexture.texture = barGreen;
		if(_santa.health <= 67 && _santa.health > 34)
			guiTexture.texture = barOrange;
		else if(_santa.health <= 34 && _santa.health > 0)
			guiTexture.texture = barRed;

		// Width scales with health, so 100 gives 180 pixels; at zero or below the colour is left
		// as it was.
		guiTexture.pixelInset = new Rect(825.0f, 635.0f, _santa.health*1.8f, 25.0f);
	}

}
