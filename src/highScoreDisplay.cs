/*
 * Loads the stored best score and longest run from PlayerPrefs each time the object is enabled and
 * spells them out digit by digit with sprites; the longest run is only drawn in the mainMenu
 * scene.
 */
using UnityEngine;

public class highScoreDisplay : MonoBehaviour
{

    public Sprite[] numbers;
    public SpriteRenderer[] highScoreDigit; 
    public SpriteRenderer[] longestRunDigit;
    int highScore, longestRun;
    string highScoreText, longestRunText;

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("highScore"))
        {
            highScore = PlayerPrefs.GetInt("highScore");
        }
        else { highScore = 0; }

        highScoreText = highScore.ToString();

        if (PlayerPrefs.HasKey("longestRun"))
        {
            longestRun = PlayerPrefs.GetInt("longestRun");
        }
        else { longestRun = 0; }

        longestRunText = longestRun.ToString();

        // Hides every slot but the first, so a number shorter than the last one shown leaves no
        // stale digits; slot 0 is always rewritten below.
        for (int i = 1; i < highScoreDigit.Length; i++)
        {
            highScoreDigit[i].enabled = false;
        }

        if (Application.loadedLevelName == "mainMenu")
        {
            for (int i = 1; i < longestRunDigit.Length; i++)
            {
                longestRunDigit[i].enabled = false;
            }
        }



        for (int i = 0; i < highScoreText.Length; i++)
        {
            // Each character indexes numbers directly, e.g. 305 puts sprites 3, 0 and 5 into slots
            // 0 to 2.
            highScoreDigit[i].sprite = numbers[int.Parse(highScoreText.Substring(i, 1))];
            highScoreDigit[i].enabled = true;
        }

        if (Application.loadedLevelName == "mainMenu")
        {
            for (int i = 0; i < longestRunText.Length; i++)
            {
                longestRunDigit[i].sprite = numbers[int.Parse(longestRunText.Substring(i, 1))];
                longestRunDigit[i].enabled = true;
            }

        }
    }


}
