/*
 * Handles the Escape key on the main menu, using four staticScript flags to know which overlay is
 * open. With none open, Escape opens the exit menu over a blur and hides the main menu and Santa
 * animation. With exactly one open, it closes that overlay and restores the main menu.
 */
using UnityEngine;

public class sceneMgrMainMenu : MonoBehaviour
{
    public GameObject blurScreen;
    public GameObject aboutMenu;
    public GameObject settingsMenu;
    public GameObject exitMenu;
    public GameObject mainMenu;
    public GameObject santaAnimation;
    public GameObject greetings;

    private void Update ()
    {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            // Each branch needs either no flag or exactly one flag set. If two flags were set
            // together, Escape would do nothing.
            if (!staticScript.exitMenuOnScreen && !staticScript.aboutMenuOnScreen && !staticScript.settingsMenuOnScreen && !staticScript.greetingCardOnScreen) {
                this.blurScreen.SetActive (true);
                this.mainMenu.SetActive (false);
                this.santaAnimation.SetActive (false);
                this.exitMenu.SetActive (true);
                // This flag lets the next Escape take the closing branch below.
                staticScript.exitMenuOnScreen = true;
            } else if (staticScript.exitMenuOnScreen && !staticScript.aboutMenuOnScreen && !staticScript.settingsMenuOnScreen && !staticScript.greetingCardOnScreen) {
                this.exitMenu.SetActive (false);
                this.mainMenu.SetActive (true);
                this.santaAnimation.SetActive (true);
                this.blurScreen.SetActive (false);
                staticScript.exitMenuOnScreen = false;
            } else if (!staticScript.exitMenuOnScreen && staticScript.aboutMenuOnScreen && !staticScript.settingsMenuOnScreen && !staticScript.greetingCardOnScreen) {
                this.aboutMenu.SetActive (false);
                this.mainMenu.SetActive (true);
                this.santaAnimation.SetActive (true);
                this.blurScreen.SetActive (false);
                staticScript.aboutMenuOnScreen = false;
            } else if (!staticScript.exitMenuOnScreen && !staticScript.aboutMenuOnScreen && staticScript.settingsMenuOnScreen && !staticScript.greetingCardOnScreen) {
                this.settingsMenu.SetActive (false);
                this.mainMenu.SetActive (true);
                this.santaAnimation.SetActive (true);
                this.blurScreen.SetActive (false);
                staticScript.settingsMenuOnScreen = false;
            } else if (!staticScript.exitMenuOnScreen && !staticScript.aboutMenuOnScreen && !staticScript.settingsMenuOnScreen && staticScript.greetingCardOnScreen) {
                this.blurScreen.SetActive (false);
                this.santaAnimation.SetActive (true);
                this.mainMenu.SetActive (true);
                this.greetings.SetActive (false);
                staticScript.greetingCardOnScreen = false;
            }
        } else if (Input.GetKeyDown (KeyCode.A)) {
            // The A key logs all four flags so the menu state can be checked.
            UnityEngine.Debug.Log ("exitmenu: " + staticScript.exitMenuOnScreen + " aboutmenu: " + staticScript.aboutMenuOnScreen + "\nsettingmenu: " + staticScript.settingsMenuOnScreen + " greetingcard: " + staticScript.greetingCardOnScreen);
        }
    }
}
