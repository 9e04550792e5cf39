/*
 * Checks the main menu through the same scripted Play commands: the seasonal greeting card, the
 * record digits, the settings and about panels with Escape and the exit menu, the settings
 * switches and menu music, and menu settings carried into the game. Where a test changes a saved
 * record or a static flag after Play.Start, it calls Program.Start again, so the menu starts over
 * with that value in place.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The outcome depends on the real month: outside December and January only the card's absence
	/// is checked. Otherwise the card hides the menu behind a blur with a swish, Escape closes it,
	/// and after a game and a return through menuButton it does not show again.
	/// </summary>
	[Fact]
	public void GreetingCardShowsOnceInDecemberOrJanuary ()
	{
		Play.Start (greeting: true);
		string log = Play.Type ("frames 1");
		int month = DateTime.Now.Month;
		if (month != 12 && month != 1) {
			Assert.False (Play.Active ("greetingCard"));
			return;
		}
		Assert.Equal (month == 12 ? "xMasCard" : "nYearCard", Play.Sprite ("greetingCard"));
		Assert.True (Play.Active ("blurScreen"));
		Assert.False (Play.Active ("mainMenu") || Play.Active ("santaAnimation"));
		Assert.Contains ("[sound] menuSwish", log);

		Play.Type ("key Escape", "frames 1");
		Assert.False (Play.Active ("greetingCard") || Play.Active ("blurScreen"));
		Assert.True (Play.Active ("mainMenu") && Play.Active ("santaAnimation"));

		// Back from the game, the card stays away.
		Play.Game (400);
		// With Fire1 released, 300 frames are enough for Santa to fall and the score card to
		// appear, and menuButton then leads back to the menu.
		Play.Type ("release Fire1", "frames 300", "click menuButton", "frames 3");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		Assert.False (Play.Active ("greetingCard"));
	}

	[Fact]
	public void RecordsShowAsDigitsFromAnEarlierRun ()
	{
		Play.Start (highScore: 2350);
		// Written after Play.Start, so Program.Start runs the menu again to read it together with
		// the high score.
		PlayerPrefs.SetInt ("longestRun", 120);
		Program.Start ();
		Play.Type ("frames 1");
		Assert.Equal ("2350", Play.Digits ("highScoreDigit"));
		Assert.Equal ("120", Play.Digits ("longestRunDigit"));
	}

	[Fact]
	public void PanelsOpenAndEscapeClosesThemOrTheExitMenu ()
	{
		Play.Start ();
		foreach (string panel in new[] { "settings", "about" }) {
			Play.Type ("click " + panel + "Button", "frames 2");
			Assert.True (Play.Active (panel + "Menu") && Play.Active ("blurScreen"));
			Assert.False (Play.Active ("mainMenu") || Play.Active ("santaAnimation"));
			Assert.True (panel == "settings" ? staticScript.settingsMenuOnScreen : staticScript.aboutMenuOnScreen);
			Play.Type ("key Escape", "frames 1");
			Assert.False (Play.Active (panel + "Menu") || Play.Active ("blurScreen") || Play.Active ("exitMenu"));
			Assert.True (Play.Active ("mainMenu"));
		}
		Play.Type ("key Escape", "frames 1");
		Assert.True (Play.Active ("exitMenu") && staticScript.exitMenuOnScreen);
		Play.Type ("key Escape", "frames 1");
		Assert.False (Play.Active ("exitMenu") || staticScript.exitMenuOnScreen);
		Play.Type ("key Escape", "frames 1", "click exitNoButton", "frames 2");
		Assert.False (Play.Active ("exitMenu") || Play.Active ("blurScreen"));
		Assert.True (Play.Active ("mainMenu") && Play.Active ("santaAnimation"));

		// Key A logs the four menu flags over two lines.
		Assert.Contains ("exitmenu: False aboutmenu: False\nsettingmenu: False greetingcard: False", Play.Type ("key A", "frames 1"));
		Assert.Contains ("[application] quit", Play.Type ("key Escape", "frames 1", "click exitYesButton", "frames 2"));
		Assert.True (Engine.quit);
	}

	/// <summary>
	/// Each switch flips its flag and sprite. Music off pauses menuMusic and plays switchOff, but
	/// while sound is off no switch sound plays. Sound is turned back on before music, so switchOn
	/// is heard.
	/// </summary>
	[Fact]
	public void SettingsSwitchesFlipFlagSpriteAndMusic ()
	{
		Play.Start ();
		Play.Type ("click settingsButton", "frames 3");
		string log = Play.Type ("click musicOnButtonSettingsMenu", "frames 1");
		Assert.False (staticScript.musicEnabled);
		Assert.Equal ("musicOnButtonSettingsMenuOff", Play.Sprite ("musicOnButtonSettingsMenu"));
		Assert.Contains ("[sound] pause menuMusic", log);
		Assert.Contains ("[sound] play switchOff", log);

		log = Play.Type ("click soundOnButtonSettingsMenu", "frames 1", "click giftButtonLeftRightSettingsMenu", "frames 2");
		Assert.False (staticScript.soundEnabled);
		Assert.True (staticScript.giftButtonIsOnLeft);
		Assert.Equal ("giftButtonLeftRightSettingsMenuOn", Play.Sprite ("giftButtonLeftRightSettingsMenu"));
		Assert.DoesNotContain ("switch", log);

		log = Play.Type ("click soundOnButtonSettingsMenu", "frames 1", "click musicOnButtonSettingsMenu", "frames 1");
		Assert.True (staticScript.soundEnabled && staticScript.musicEnabled);
		Assert.Contains ("[sound] play switchOn", log);
		Assert.Contains ("[sound] play menuMusic", log);
	}

	[Fact]
	public void MenuMusicPlaysWhenOnAndSnowFlakesSpin ()
	{
		Play.Start ();
		Assert.Contains ("[sound] play menuMusic", Play.Type ("frames 10"));
		// show lists the objects; the flake at (−6, 3, 0) has turned to 20 after the ten frames.
		Assert.Contains ("snowFlake (-6.0, 3.0, 0.0) sprite snowFlake rotation 20", Play.Type ("show"));

		Play.Start ();
		// Set after Play.Start, then Program.Start restarts the menu so it stays silent.
		staticScript.musicEnabled = false;
		Program.Start ();
		Assert.DoesNotContain ("menuMusic", Play.Type ("frames 1"));
	}

	/// <summary>
	/// Music switched off in settings stays off in the game level: no gameMusic plays, and the mute
	/// button shows muteIcon.
	/// </summary>
	[Fact]
	public void PlayLoadsTheGameWithTheMenuSettings ()
	{
		Play.Start ();
		Play.Type ("click settingsButton", "frames 3", "click musicOnButtonSettingsMenu", "frames 1", "key Escape", "frames 1");
		string log = Play.Type ("click playButton", "frames 3");
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.False (staticScript.musicEnabled);
		Assert.DoesNotContain ("gameMusic", log);
		Assert.Equal ("muteIcon", Play.Sprite ("muteButton"));
	}
}
