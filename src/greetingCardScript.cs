/*
 * At scene start, when the shared flag in staticScript asks for it, this hides the main menu and
 * santa animation behind a blur and shows a greeting card picked by the current month, playing a
 * swish sound if sound is on.
 */
using UnityEngine;
using System;

public class greetingCardScript : MonoBehaviour {
	public GameObject greetingCard;
	public GameObject santaAnimation;
	public GameObject mainMenu;
	public GameObject blurScreen;
	public Sprite xMasCard;
	public Sprite nYearCard;
	public AudioClip menuSwish;

	void Start () {
		if (staticScript.showGreeingCard) {
			if(DateTime.Now.Month == 12) {
				blurScreen.SetActive(true);
				santaAnimation.SetActive(false);
				mainMenu.SetActive(false);
				greetingCard.GetComponent<SpriteRenderer>().sprite = xMasCard; 
				greetingCard.SetActive(true);
				if(staticScript.soundEnabled)
					AudioSource.PlayClipAtPoint(menuSwish, transform.position);
				staticScript.greetingCardOnScreen = true;
				// Clearing the flag shows the card only once per request; in any month but
				// December or January the flag stays set and nothing changes.
				staticScript.showGreeingCard = false;
			}
			else if(DateTime.Now.Month == 1) {
				blurScreen.SetActive(true);
				santaAnimation.SetActive(false);
				mainMenu.SetActive(false);
				greetingCard.GetComponent<SpriteRenderer>().sprite = nYearCard;
				greetingCard.SetActive(true);
				if(staticScript.soundEnabled)
					AudioSource.PlayClipAtPoint(menuSwish, transform.position);
				staticScript.greetingCardOnScreen = true;
				staticScript.showGreeingCard = false;
			}
		}
	}
}
