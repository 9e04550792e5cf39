using UnityEngine;

/// <summary>
/// What a button does is chosen by its exact GameObject name, as in settingsOnOffScript.
/// </summary>
public class buttonScript : MonoBehaviour
{
	public sceneMgrMainMenu _menu; // main menu buttons: drag the scene manager
	public starterScript _starter; // story: drag the counter
	public santaController _santa; // gift button: drag santa

	void OnMouseUp ()
	{
		switch(gameObject.name)
		{
		case "playButton":
		case "replayButton":
			Application.LoadLevel("game");
			break;
		case "menuButton":
			Application.LoadLevel("mainMenu");
			break;
		case "settingsButton":
			showPanel(_menu.settingsMenu, true);
			staticScript.settingsMenuOnScreen = true;
			break;
		case "aboutButton":
			showPanel(_menu.aboutMenu, true);
			staticScript.aboutMenuOnScreen = true;
			break;
		case "exitYesButton":
			Application.Quit();
			break;
		case "exitNoButton":
			showPanel(_menu.exitMenu, false);
			staticScript.exitMenuOnScreen = false;
			break;
		case "storyTelling":
			_starter.endStory();
			break;
		case "pauseButton":
			staticScript.gamePaused = !staticScript.gamePaused;
			Time.timeScale = staticScript.gamePaused ? 0f : 1f;
			break;
		case "giftButton":
			_santa.deliverGift = true;
			break;
		}
	}

	// A panel comes on over the blur with the menu and santa animation hidden, and off the reverse way.
	void showPanel (GameObject panel, bool on)
	{
		_menu.blurScreen.SetActive(on);
		_menu.mainMenu.SetActive(!on);
		_menu.santaAnimation.SetActive(!on);
		panel.SetActive(on);
	}
}
