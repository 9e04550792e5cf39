/*
 * Holds the game-wide settings, menu flags, health, score, distance, achievement and record
 * counters as static fields. Every script reads and writes the same values, and they last across
 * scene loads for the life of the process. Nothing in this class writes them to PlayerPrefs.
 */
using UnityEngine;

// most information is stored here
public static class staticScript
{
	// pause
	public static bool gamePaused;

	// options selected
	public static bool musicEnabled = true;
	public static bool soundEnabled = true;
	public static bool giftButtonIsOnLeft;
	public static bool showGreeingCard = true;
	/// <summary>
	/// Starts true so the first run shows the story; starterScript.endStory sets it false, so later
	/// runs skip it.
	/// </summary>
	public static bool storyTellingMode = true;

	// main menu panels
	public static bool settingsMenuOnScreen;
	public static bool aboutMenuOnScreen;
	public static bool exitMenuOnScreen;
	public static bool highScorePopupOnScreen;

	// greeting card panels
	public static bool greetingCardOnScreen;

	// santa health
	public static int santaHealth = 100;

	// santa's score
	public static int santaScore;
	public static int highScore = 25;

	// amount of distance travelled/run
	public static int santaDistanceTravelled;

	// achievements
	public static bool achieve1000Run;
	public static bool achieve2000Run;
	public static bool achieve5000Run;
	public static bool achieve10000Run;
	public static bool achieve10000Score;
	public static bool achieve20000Score;
	public static bool achieve50000Score;
	public static bool achieve100000Score;
	public static bool achieve1000RunWithGiftDelivery80Per;
	public static bool achieve1000RunWithGiftDelivery90Per;

	// Records
	public static int totalHousesPlaced;
	public static int totalHousesGifted;
	public static int totalBalloonsCollected;
	public static int totalGoldenStarsCollected;
	public static int totalHealthBoxesCollected;
	public static int totalGhostsEncountered;
	public static int totalOwlsHit;
}
