/*
 * Runs the whole game through Play's scripted commands (clicks, keys, touches, releasing Fire1 and
 * counts of frames) and checks objects, static flags, saved records and the text that Play.Type
 * returns, where sounds and animator calls show as "[sound] ..." and "[animator] ..." lines. Every
 * test begins with Play.Start, and most then take the santaController of a running level from
 * Play.Game. Play.Move sets Santa's x, Play.Ahead lists objects of a name by x, and Meet moves one
 * onto Santa, with one-frame steps between so the game can react. Static flags and the PlayerPrefs
 * file carry over between commands, so the commands have to run in the order written.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// World x of the component's object; through the stub's Transform this is the local x plus
	/// each parent's offset.
	/// </summary>
	static float X (Component c)
	{
		return c.transform.position.x;
	}

	/// <summary>
	/// With no high score passed to Play.Start the story shows and 100 frames bring no beep.
	/// Clicking the story brings up the game UI and the first beepDigit, with no high-score tag. A
	/// replay after a crash skips the story and starts the counter at number3.
	/// </summary>
	[Fact]
	public void StoryOnFirstRunEndsWithATap ()
	{
		Play.Start ();
		Play.Type ("click playButton", "frames 3");
		Assert.True (Play.Active ("storyTelling"));
		Assert.False (Play.Active ("healthAndScore") || Play.Active ("pauseButton") || Play.Active ("giftButton") || Play.Active ("goGenerator"));
		Assert.DoesNotContain ("beep", Play.Type ("frames 100"));

		string log = Play.Type ("click storyTelling", "frames 3");
		Assert.False (staticScript.storyTellingMode || Play.Active ("storyTelling") || Play.Active ("highScoreTag"));
		Assert.True (Play.Active ("healthAndScore") && Play.Active ("pauseButton") && Play.Active ("giftButton") && Play.Active ("goGenerator"));
		Assert.Contains ("[sound] beepDigit", log);

		Play.Crash (Play.Find<santaController> ("santa"));
		Play.Type ("click replayButton", "frames 3");
		Assert.False (Play.Active ("storyTelling"));
		Assert.Equal ("number3", Play.Sprite ("counter"));
	}

	/// <summary>
	/// With a high score of 100 the tag shows. Each digit lasts 50 frames: number2 at 50, number1
	/// at 100 and go at 150, with three beepDigit sounds and a beepText. Thirty frames later the
	/// tap instruction replaces the counter while the background stands still. Twenty more release
	/// Santa at forward speed 3 with the bells playing, and 160 after that the instruction and
	/// counter backdrop are gone.
	/// </summary>
	[Fact]
	public void CountdownReleasesSanta ()
	{
		Play.Start (highScore: 100);
		string log = Play.Type ("click playButton", "frames 3", "click storyTelling", "frames 3");
		santaController santa = Play.Find<santaController> ("santa");
		Assert.Equal ("number3", Play.Sprite ("counter"));
		Assert.True (Play.Active ("highScoreTag"));
		Assert.True (santa.rigidbody2D.isKinematic);
		Assert.Equal (0f, santa.forwardMovementSpeed);
		log += Play.Type ("frames 50");
		Assert.Equal ("number2", Play.Sprite ("counter"));
		log += Play.Type ("frames 50");
		Assert.Equal ("number1", Play.Sprite ("counter"));
		log += Play.Type ("frames 50");
		Assert.Equal ("go", Play.Sprite ("counter"));
		// Split gives one more piece than there are matches, so three beepDigit lines make four
		// pieces.
		Assert.Equal (3, log.Split ("[sound] beepDigit").Length - 1);
		Assert.Contains ("[sound] beepText", log);
		Play.Type ("frames 30");
		Assert.True (Play.Active ("tapInstruction"));
		Assert.False (Play.Active ("highScoreTag") || Play.Find<SpriteRenderer> ("counter").enabled);
		Assert.Equal (0f, Play.Find<Animator> ("background").speed);
		log = Play.Type ("frames 20");
		Assert.False (santa.rigidbody2D.isKinematic);
		Assert.Equal (3f, santa.forwardMovementSpeed);
		Assert.Equal (1f, Play.Find<Animator> ("background").speed);
		Assert.Contains ("[sound] play cartBells", log);
		Play.Type ("frames 160");
		Assert.False (Play.Active ("tapInstruction") || Play.Active ("counterBG"));
	}

	/// <summary>
	/// After releasing Fire1, Santa sinks below 4 from 4.5 while still moving forward: 25 frames
	/// move him 1.5, which is 0.06 a frame.
	/// </summary>
	[Fact]
	public void LiftFromFire1OrATouchAndScoreFromDistance ()
	{
		Play.Start ();
		santaController santa = Play.Game (260);
		Assert.Equal (4.5f, santa.transform.position.y, 2);
		float x = X (santa);
		Play.Type ("release Fire1", "frames 25");
		Assert.True (santa.transform.position.y < 4f);
		Assert.Equal (x + 1.5f, X (santa), 1);
		// Distance is ten times the whole part of x: at x = 12.7 it is 120.
		Assert.Equal ((int)X (santa) * 10, santa.distanceTravelled);
		int distance = santa.distanceTravelled;
		Play.Type ("frames 1");
		// The score text adds ten points per meter to the bonus score: 120 m with 300 bonus shows
		// as 1500.
		Assert.Equal ((distance * 10 + santa.score).ToString (), Play.Find<GUIText> ("score").text);

		Play.Start ();
		// A second run on the Android platform, where a touch held for 30 frames lifts Santa by
		// more than 1.
		santa = Play.Game (210, "Android");
		float y = santa.transform.position.y;
		Play.Type ("touch 600 300 Stationary 30", "frames 30");
		Assert.True (santa.transform.position.y > y + 1f);
	}

	/// <summary>
	/// Space pressed as Santa reaches a house drops a gift that, within 80 frames, switches the
	/// house to its On sprite, plays the kids animation and its sound and adds 100 points, while
	/// houseGifted becomes 1.
	/// </summary>
	[Fact]
	public void GiftsDropAndLightTheHouseTheyReach ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		GameObject house = Play.Ahead ("house", X (santa)) [0];
		// Steps one frame at a time until Santa's x reaches the house's x, so the gift leaves at
		// that house.
		while (X (santa) < house.transform.position.x)
			Play.Type ("frames 1");
		int score = santa.score;
		string log = Play.Type ("key Space", "frames 80");
		Assert.EndsWith ("On", house.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Contains ("[animator] kids gifted", log);
		Assert.Contains ("[sound] giftReceivalSound", log);
		Assert.Equal (score + 100, santa.score);
		Assert.Equal (1f, santa.houseGifted);
		Play.Type ("frames 40");
		Assert.Equal (100, santa.health);

		Play.Type ("click giftButton", "frames 2");
		Assert.Equal (2, Engine.Active ().Count (g => g.tag == "gift"));

		Play.Start ();
		santa = Play.Game (210, "Android");
		// On Android, a touch ending at (1200, 100), near the lower right of the 1280 × 720
		// screen, drops one gift with the delivery sound.
		log = Play.Type ("touch 1200 100 Ended 1", "frames 1");
		Assert.Single (Engine.Active (), g => g.tag == "gift");
		Assert.Contains ("[sound] giftDeliverySound", log);
	}

	/// <summary>
	/// A house left behind with no gift costs 5 of the 100 health.
	/// </summary>
	[Fact]
	public void AnUngiftedHouseCostsFiveHealth ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		GameObject house = Play.Ahead ("house", X (santa)) [0];
		// Stops once the house's x + 2 is at or behind Santa's x − 6, so the house lies at least 8
		// behind him.
		while (house.transform.position.x + 2f > X (santa) - 6f)
			Play.Type ("frames 1");
		Assert.Equal (95, santa.health);
	}

	// Runs past any frame where a house enters the sensor, whose cost would mix in.
	static void Clear (santaController santa)
	{
		// Ahead is given x − 4.8, and the loop goes on while any of those houses is still short of
		// x − 4.55, a band 0.25 wide just behind Santa.
		while (Play.Ahead ("house", X (santa) - 4.8f).Any (h => h.transform.position.x < X (santa) - 4.55f))
			Play.Type ("frames 1");
	}

	/// <summary>
	/// After clearing that band, moves the first object of the name onto Santa, taken from all of
	/// them by the −1000 bound, and plays one frame. It returns only that frame's log, so the hit's
	/// sound is easy to find.
	/// </summary>
	static string Meet (santaController santa, string name)
	{
		Clear (santa);
		Play.Ahead (name, -1000f) [0].transform.position = santa.transform.position;
		return Play.Type ("frames 1");
	}

	/// <summary>
	/// An owl takes 15 health, a golden star restores 100 and adds 300, a balloon adds 50 and a
	/// ghost takes 25. Santa's sprite is hidden just after the owl and shown again within 30
	/// frames, but is hidden 30 frames after the ghost.
	/// </summary>
	[Fact]
	public void EnemiesAndPickUps ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		SpriteRenderer sprite = santa.GetComponent<SpriteRenderer> ();
		Assert.Contains ("[sound] owlHitSound", Meet (santa, "owl"));
		Assert.Equal (85, santa.health);
		Assert.False (Play.Active ("owl") || sprite.enabled);
		Play.Type ("frames 30");
		Assert.True (sprite.enabled);

		int score = santa.score;
		Assert.Contains ("[sound] goldenStarSound", Meet (santa, "goldenStar"));
		Assert.Equal (100, santa.health);
		Assert.Equal (score + 300, santa.score);
		// A silver star left 10.5 behind Santa is gone after one frame.
		Play.Move (santa, Play.Ahead ("silverStar", -1000f) [0].transform.position.x + 10.5f);
		Play.Type ("frames 1");
		Assert.False (Play.Active ("silverStar"));

		while (!Play.Active ("balloon"))
			Play.Type ("frames 1");
		float y = Play.Find<Transform> ("balloon").position.y;
		Play.Type ("frames 10");
		// The balloon climbs 0.4 in 10 frames, 0.04 a frame.
		Assert.Equal (y + 0.4f, Play.Find<Transform> ("balloon").position.y, 2);
		score = santa.score;
		Assert.Contains ("[sound] balloonHitSound", Meet (santa, "balloon"));
		Assert.Equal (score + 50, santa.score);

		// At x 51 the distance is 510 m, past the 500 m step that lets ghosts be deployed.
		Play.Move (santa, 51f);
		Play.Type ("frames 2");
		Clear (santa);
		int health = santa.health;
		Assert.Contains ("[sound] ghostHitSound", Meet (santa, "ghost"));
		Assert.Equal (health - 25, santa.health);
		Play.Type ("frames 30");
		Assert.False (sprite.enabled);

		Play.Crash (santa);
		Assert.True (santa.dead);
	}

	/// <summary>
	/// At 85 health the world bar is scaled to 0.85 and the GUI bar is 153 px wide, which is 0.85
	/// of 180, both green.
	/// </summary>
	[Fact]
	public void HealthBarsFollowHealth ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		SpriteRenderer bar = santa.healthBar.GetComponent<SpriteRenderer> ();
		GUITexture guiBar = Play.Find<GUITexture> ("healthBarGUI");
		Meet (santa, "owl");
		Play.Type ("frames 50");
		Assert.Equal (0.85f, santa.healthBar.transform.localScale.x, 2);
		Assert.Equal (153f, guiBar.pixelInset.width, 1);
		Assert.Equal ("healthBarGreen", bar.sprite.name);
		Assert.Equal ("barGreen", guiBar.texture.name);
		// Well inside each band, so that a house missed meanwhile does not move it; at 0 the last
		// colours stay.
		foreach ((int health, string band) in new[] { (50, "Orange"), (15, "Red"), (0, "Red") }) {
			// Each call lowers health; if each costs 5, as a missed house does, 85 steps exactly
			// onto 50, 15 and 0.
			while (santa.health > health)
				santa.houseMissedHealthLoss ();
			Play.Type ("frames 50");
			Assert.Equal ("healthBar" + band, bar.sprite.name);
			Assert.Equal ("bar" + band, guiBar.texture.name);
		}
	}

	/// <summary>
	/// At x 14 (140 m) the first milestone image shows with no parent. At x 21 (210 m) the
	/// milestone adds 200 points and plays its sound, with the image at x 20.6. achievement001 is
	/// shown and is gone within 160 frames.
	/// </summary>
	[Fact]
	public void MilestonesShowAndScore ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		Play.Move (santa, 14f);
		Play.Type ("frames 2");
		GameObject image = santa.imgMileStone01;
		Assert.True (image.activeInHierarchy);
		Assert.Null (image.transform.parent);
		int score = santa.score;
		Play.Move (santa, 21f);
		string log = Play.Type ("frames 2");
		Assert.Equal (score + 200, santa.score);
		Assert.Contains ("[sound] achievementSound", log);
		Assert.True (Play.Active ("achievement001"));
		Assert.Equal (20.6f, image.transform.position.x, 1);
		Play.Type ("frames 160");
		Assert.False (Play.Active ("achievement001"));
	}

	/// <summary>
	/// x 51, 201 and 1001 give 510, 2010 and 10010 m. At 510 m houses are 4.8 to 10.8 apart, ghosts
	/// can be deployed with spawn time 15, and a ghost lies ahead. At 2010 m the ghost time is 9,
	/// the balloon time is 15, and two owls ahead fly at different heights. At 10010 m houses are 3
	/// to 9 apart.
	/// </summary>
	[Fact]
	public void DifficultyStepsEvery500Meters ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		generator houses = santa.GetComponent<generator> ();
		Play.Move (santa, 51f);
		Play.Type ("frames 2");
		Assert.Equal (4.8f, houses.objectsMinDistance, 3);
		Assert.Equal (10.8f, houses.objectsMaxDistance, 3);
		Assert.True (santa._goScript.ghostsCanBeDeployed);
		Assert.Equal (15f, santa._goScript.ghostSpawnTime);
		Assert.NotEmpty (Play.Ahead ("ghost", X (santa)));

		Play.Move (santa, 201f);
		Play.Type ("frames 4");
		Assert.Equal (9f, santa._goScript.ghostSpawnTime);
		Assert.Equal (15f, santa._goScript.balloonSpawnTime);
		GameObject[] owls = Play.Ahead ("owl", X (santa));
		Assert.Equal (2, owls.Length);
		Assert.NotEqual (owls [0].transform.position.y, owls [1].transform.position.y);

		Play.Move (santa, 1001f);
		Play.Type ("frames 20");
		Assert.Equal (3f, houses.objectsMinDistance, 3);
		Assert.Equal (9f, houses.objectsMaxDistance, 3);
	}

	[Fact]
	public void GeneratorsPlaceHousesAndObjectsAhead ()
	{
		Play.Start ();
		santaController santa = Play.Game (310);
		generator generator = santa.GetComponent<generator> ();
		float[] xs = Play.Ahead ("house", -1000f).Select (g => g.transform.position.x).ToArray ();
		Assert.Equal (generator.housesPlaced, xs.Length);
		for (int i = 1; i < xs.Length; i++)
			Assert.InRange (xs [i] - xs [i - 1], 5f, 10f);
		// 5 × 1280 / 720 ≈ 8.89 is the left-edge distance (5 × width / height, asserted in
		// HelpersFitTheDisplayToTheScreen), so houses reach more than twice that, ≈ 17.78, past
		// Santa's x − 0.1.
		Assert.True (xs.Last () > X (santa) - 0.1f + 2f * 5f * 1280f / 720f);
		Assert.Equal (2, Play.Ahead ("owl", -1000f).Length);
		Assert.Single (Play.Ahead ("balloon", -1000f));
		Assert.Single (Play.Ahead ("silverStar", -1000f));
		Assert.Single (Play.Ahead ("goldenStar", -1000f));
		Assert.Empty (Play.Ahead ("ghost", -1000f));

		Play.Move (santa, 100f);
		Play.Type ("frames 2");
		// After a jump to x 100 the earliest house remaining lies within 17.78 behind Santa, and
		// more houses have been placed.
		Assert.True (Play.Ahead ("house", -1000f) [0].transform.position.x > 100f - 2f * 5f * 1280f / 720f);
		Assert.True (generator.housesPlaced > xs.Length);
	}

	/// <summary>
	/// With Fire1 released Santa falls until dead. The score card shows 75 frames after death and
	/// its texts 40 frames later. No gift was given, so 0 % is delivered, and the run's score and
	/// distance become the saved records.
	/// </summary>
	[Fact]
	public void GameOverShowsTheScoreCardAndSavesRecords ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		string log = Play.Type ("release Fire1");
		while (!santa.dead)
			log += Play.Type ("frames 1");
		Assert.Contains ("[sound] gameOverSound", log);
		Assert.Contains ("[sound] stop cartBells", log);
		Assert.True (Play.Active ("black"));
		// Exactly one of the three lost images is active.
		Assert.Single (new[] { "lost1", "lost2", "lost3" }, Play.Active);
		Assert.False (Play.Active ("healthAndScore") || Play.Active ("giftButton") || Play.Active ("pauseButton"));
		Assert.Equal (0f, Play.Find<Animator> ("background").speed);
		Play.Type ("frames 50");
		Assert.False (Play.Active ("santa"));
		Play.Type ("frames 25");
		Assert.True (Play.Active ("scoreCard"));
		Assert.False (Play.Active ("lost1") || Play.Active ("lost2") || Play.Active ("lost3") || Play.Active ("scorePoints"));
		Play.Type ("frames 40");
		Assert.Equal (santa.score + " Points", Play.Find<GUIText> ("scorePoints").text);
		Assert.Equal (santa.distanceTravelled + " Meters", Play.Find<GUIText> ("scoreMeters").text);
		Assert.Equal ("0 % Delivered", Play.Find<GUIText> ("scoreDelivered").text);
		Assert.True (santa.score > 0 && Play.Active ("highScoreStamp"));
		Assert.Equal (santa.score, PlayerPrefs.GetInt ("highScore"));
		Assert.Equal (santa.distanceTravelled, PlayerPrefs.GetInt ("longestRun"));
		Assert.Equal (santa.score, staticScript.santaScore);
		Assert.Equal (santa.GetComponent<generator> ().housesPlaced - 1, staticScript.totalHousesPlaced);
	}

	[Fact]
	public void ScoreCardReplaysOrGoesBackToTheMenu ()
	{
		Play.Start ();
		Play.Crash (Play.Game ());
		Play.Type ("click replayButton", "frames 3");
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.True (Play.Active ("santa") && Play.Active ("counterBG"));

		// 210 frames outlast the 150 + 30 + 20 frames until release that CountdownReleasesSanta
		// sees, so the crash comes in a running game.
		Play.Type ("frames 210");
		Play.Crash (Play.Find<santaController> ("santa"));
		Play.Type ("click menuButton", "frames 3");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		// The menu shows the saved records as digit sprites, which Play.Digits reads back as text.
		Assert.Equal (PlayerPrefs.GetInt ("highScore").ToString (), Play.Digits ("highScoreDigit"));
		Assert.Equal (PlayerPrefs.GetInt ("longestRun").ToString (), Play.Digits ("longestRunDigit"));
	}

	/// <summary>
	/// While paused, x holds exactly for 20 frames; after resuming, Santa moves more than 1 in the
	/// next 20.
	/// </summary>
	[Fact]
	public void PauseButtonStopsAndResumesTheRun ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		Play.Type ("click pauseButton", "frames 2");
		Assert.True (staticScript.gamePaused);
		float x = X (santa);
		Play.Type ("frames 20");
		Assert.Equal (x, X (santa));
		Play.Type ("click pauseButton", "frames 2");
		Assert.False (staticScript.gamePaused);
		Play.Type ("frames 20");
		Assert.True (X (santa) > x + 1f);
	}

	/// <summary>
	/// Mute turns music and sound off together and pauses the three game sources; a second click
	/// resumes windHowl, and the settings switch sounds never play here.
	/// </summary>
	[Fact]
	public void MuteButtonTogglesMusicAndSound ()
	{
		Play.Start ();
		Play.Game ();
		string log = Play.Type ("click muteButton", "frames 2");
		Assert.False (staticScript.musicEnabled || staticScript.soundEnabled);
		Assert.Equal ("muteIcon", Play.Sprite ("muteButton"));
		foreach (string source in new[] { "gameMusic", "cartBells", "windHowl" })
			Assert.Contains ("[sound] pause " + source, log);
		log = Play.Type ("click muteButton", "frames 2");
		Assert.True (staticScript.musicEnabled && staticScript.soundEnabled);
		Assert.Equal ("playIcon", Play.Sprite ("muteButton"));
		Assert.Contains ("[sound] play windHowl", log);
		Assert.DoesNotContain ("switch", log);
	}

	/// <summary>
	/// At a screen height of 1080 the left edge sits at −5 × 1280 / 1080 ≈ −5.93, and the health
	/// bar hangs under the main camera. The gift button, moved to the left, covers 160 × 945 px
	/// from the corner.
	/// </summary>
	[Fact]
	public void HelpersFitTheDisplayToTheScreen ()
	{
		Play.Start ();
		Screen.height = 1080;
		staticScript.giftButtonIsOnLeft = true;
		Play.Game ();
		Assert.Equal (-5f * 1280f / 1080f, Play.Find<Transform> ("leftEdge").position.x, 3);
		Assert.Equal (Camera.main.transform, Play.Find<Transform> ("healthBar").parent);
		Assert.Equal (new Rect (0f, 0f, 160f, 945f), Play.Find<GUITexture> ("giftButton").pixelInset);
		Assert.Equal (45, Play.Find<GUIText> ("score").fontSize);
		// Compared with no precision argument, so the float has to match exactly.
		Assert.Equal (1.702937f, Play.Find<Transform> ("signPost").position.y);
	}

	/// <summary>
	/// An offset of 10 on parallaxBGs gives texture offsets of 0.3 and 0.4 on the two front layers
	/// after one frame. Key Q logs a Vector2, which the stub prints with one decimal. After 300
	/// frames the start scenery is gone.
	/// </summary>
	[Fact]
	public void HelpersOfTheScenery ()
	{
		Play.Start ();
		Play.Game ();
		Play.Find<parallaxScroll> ("parallaxBGs").offset = 10f;
		Play.Type ("frames 1");
		Assert.Equal (0.3f, Play.Find<Renderer> ("foreground").material.mainTextureOffset.x, 3);
		Assert.Equal (0.4f, Play.Find<Renderer> ("foreforeground").material.mainTextureOffset.x, 3);
		Assert.Equal ("Player", Play.Find<Renderer> ("snow").sortingLayerName);
		Assert.Equal (-1, Play.Find<Renderer> ("snow").sortingOrder);
		Assert.Contains ("(0.0, -16.8)", Play.Type ("key Q", "frames 1"));
		Play.Type ("frames 300");
		Assert.False (Play.Active ("startObjects") || Play.Active ("startSign") || Play.Active ("startTree"));
	}
}
