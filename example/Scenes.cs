// The engine's part for the game's two scenes, whose scene files are not written: each scene is
// built here in code as its file would hold it, from the game's own scripts, with objects named as
// the scripts look them up and blank named placeholders for art and sound.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Engine.Load runs each builder while it is loading, so no OnEnable is sent until the whole scene
/// exists; scripts later find these objects only by the names and tags given here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keys are the level names given to Application.LoadLevel and Engine.Start; Engine.Load looks
	/// the name up with the indexer, so a name missing here throws KeyNotFoundException.
	/// </summary>
	public static readonly Dictionary<string, Action> All = new Dictionary<string, Action> {
		{ "mainMenu", MainMenu },
		{ "game", Game },
	};

	/// <summary>
	/// Base of every helper below: places the object at (x, y, 0), parents it only when a parent is
	/// given, and sets its active state last.
	/// </summary>
	static GameObject Obj (string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0f);
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// The sprite is a blank placeholder with the object's own name, which is what Engine.Describe
	/// prints after "sprite".
	/// </summary>
	static GameObject Art (string name, float x = 0f, float y = 0f, GameObject parent = null, bool active = true)
	{
		GameObject g = Obj (name, x, y, parent, active);
		g.AddComponent<SpriteRenderer> ().sprite = new Sprite (name);
		return g;
	}

	static AudioSource Sound (GameObject g, string clip)
	{
		AudioSource source = g.AddComponent<AudioSource> ();
		source.clip = new AudioClip (clip);
		return source;
	}

	static GameObject Text (string name, GameObject parent, bool active)
	{
		GameObject g = Obj (name, 0f, 0f, parent, active);
		g.AddComponent<GUIText> ().fontSize = 30;
		return g;
	}

	/// <summary>
	/// A solid box with no Rigidbody2D pushes bodies out of it in Engine.Physics; a trigger box
	/// only raises OnTrigger messages, and only in pairs where one side has a body.
	/// </summary>
	static void Box (GameObject g, float width, float height, bool trigger)
	{
		BoxCollider2D box = g.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}

	/// <summary>
	/// Makes a tagged template with art and a box; it stays in the scene until the caller hands it
	/// to Engine.Prefab.
	/// </summary>
	static GameObject Prefab (string name, string tag, float width, float height, bool trigger, float y = 0f)
	{
		GameObject g = Art (name, 0f, y);
		g.tag = tag;
		Box (g, width, height, trigger);
		return g;
	}

	/// <summary>
	/// Camera.main finds this object by the "MainCamera" tag together with its Camera component,
	/// and generator.Start reads size and aspect from it; in the game scene the mute button takes
	/// this music source.
	/// </summary>
	static GameObject Camera (string music)
	{
		GameObject cam = Obj ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		Sound (cam, music);
		cam.AddComponent<musicScript> ();
		return cam;
	}

	/// <summary>
	/// Eight renderers named name0 to name7: digit i sits at x = i * 0.5, so the last is at 3.5.
	/// </summary>
	static SpriteRenderer[] Digits (string name, GameObject parent, float y)
	{
		return Enumerable.Range (0, 8).Select (i => Art (name + i, i * 0.5f, y, parent).GetComponent<SpriteRenderer> ()).ToArray ();
	}

	/// <summary>
	/// numbers[i] is the sprite named "digit" + i, for i from 0 to 9. Without longestRun the
	/// longest-run digits are an empty array, not null.
	/// </summary>
	static highScoreDisplay Records (GameObject parent, bool longestRun)
	{
		highScoreDisplay records = Obj ("records", 0f, -3f, parent).AddComponent<highScoreDisplay> ();
		records.numbers = Enumerable.Range (0, 10).Select (i => new Sprite ("digit" + i)).ToArray ();
		records.highScoreDigit = Digits ("highScoreDigit", records.gameObject, -3f);
		records.longestRunDigit = longestRun ? Digits ("longestRunDigit", records.gameObject, -4f) : new SpriteRenderer[0];
		return records;
	}

	static void MainMenu ()
	{
		GameObject cam = Camera ("menuMusic");
		sceneMgrMainMenu mgr = Obj ("sceneManager").AddComponent<sceneMgrMainMenu> ();
		mgr.blurScreen = Art ("blurScreen", 0f, 0f, null, false);
		mgr.mainMenu = Obj ("mainMenu");
		mgr.santaAnimation = Art ("santaAnimation", 0f, 1f);
		mgr.santaAnimation.AddComponent<Animator> ();
		mgr.settingsMenu = Art ("settingsMenu", 0f, 0f, null, false);
		mgr.aboutMenu = Art ("aboutMenu", 0f, 0f, null, false);
		mgr.exitMenu = Art ("exitMenu", 0f, 0f, null, false);
		mgr.greetings = Art ("greetingCard", 0f, 0f, null, false);

		greetingCardScript greeting = mgr.gameObject.AddComponent<greetingCardScript> ();
		greeting.greetingCard = mgr.greetings;
		greeting.santaAnimation = mgr.santaAnimation;
		greeting.mainMenu = mgr.mainMenu;
		greeting.blurScreen = mgr.blurScreen;
		greeting.xMasCard = new Sprite ("xMasCard");
		greeting.nYearCard = new Sprite ("nYearCard");
		greeting.menuSwish = new AudioClip ("menuSwish");

		// buttonScript switches on these exact names and has no default case, so a renamed button
		// does nothing; each button gets the manager for showPanel.
		foreach (string name in new[] { "playButton", "settingsButton", "aboutButton" })
			Art (name, 0f, 0f, mgr.mainMenu).AddComponent<buttonScript> ()._menu = mgr;
		foreach (string name in new[] { "exitYesButton", "exitNoButton" })
			Art (name, 0f, -1f, mgr.exitMenu).AddComponent<buttonScript> ()._menu = mgr;
		// Each switch gets sprites named after it plus "On" or "Off", and an AudioSource of its
		// own.
		foreach (string name in new[] { "musicOnButtonSettingsMenu", "soundOnButtonSettingsMenu", "giftButtonLeftRightSettingsMenu" }) {
			settingsOnOffScript setting = Art (name, 0f, 0f, mgr.settingsMenu).AddComponent<settingsOnOffScript> ();
			setting.onSprite = new Sprite (name + "On");
			setting.offSprite = new Sprite (name + "Off");
			setting.audioS = setting.gameObject.AddComponent<AudioSource> ();
			setting.switchOn = new AudioClip ("switchOn");
			setting.switchOff = new AudioClip ("switchOff");
		}
		Records (mgr.mainMenu, true);
		Art ("snowFlake", -6f, 3f).AddComponent<snowFlakeScript> ();
	}

	static void Game ()
	{
		GameObject cam = Camera ("gameMusic");
		// Starts 5 to the right of santa at x 0, the lead cameraFollow keeps every frame.
		cam.transform.position = new Vector3 (5f, 0f, 0f);
		AudioSource bells = Sound (Obj ("cartBells"), "cartBells");
		AudioSource wind = Sound (Obj ("windHowl"), "windHowl");
		// Solid, 1 high and 100000 wide, with no body. Santa's 1 by 1 box is pushed back whenever
		// its centre would leave the band from -3.5 to 4.5: the ground's top at -4 plus a half
		// height of 0.5, and the ceiling's bottom at 5 minus 0.5.
		Box (Obj ("ground", 0f, -4.5f), 100000f, 1f, false);
		Box (Obj ("ceiling", 0f, 5.5f), 100000f, 1f, false);

		// Santa's body is not kinematic, so gravity acts on it. The generator sits on santa, so
		// the first house gap is measured from santa's x.
		GameObject santa = Art ("santa");
		santa.AddComponent<Rigidbody2D> ();
		Box (santa, 1f, 1f, false);
		cam.AddComponent<cameraFollow> ().target = santa.transform;
		santaController sc = santa.AddComponent<santaController> ();
		sc._propsGenerator = santa.AddComponent<generator> ();
		sc._propsGenerator.availableHouses = new[] { House ("house1"), House ("house2") };
		// The sensor is a tall, thin trigger hanging from santa. Its kinematic body keeps
		// Engine.Physics from moving or pushing it, yet still gives it a body when colliders are
		// paired, so it meets the houses, which have none.
		GameObject sensor = Obj ("sensor", -6f, -2.5f, santa);
		sensor.AddComponent<Rigidbody2D> ().isKinematic = true;
		Box (sensor, 0.5f, 20f, true);
		sensor.AddComponent<temp001> ()._santaController = sc;
		sc.imgMileStone01 = Art ("imgMileStone01", 6.5f, 3f, santa, false);
		sc.imgMileStone02 = Art ("imgMileStone02", 6.5f, 3f, santa, false);
		sc.imgMileStone03 = Art ("imgMileStone03", 6.5f, 3f, santa, false);
		sc.imgMileStone04 = Art ("imgMileStone04", 6.5f, 3f, santa, false);
		sc.imgMileStone05 = Art ("imgMileStone05", 6.5f, 3f, santa, false);
		// Each clip name must be a public field of santaController: GetField returns null for a
		// name it lacks, and SetValue on that null throws.
		foreach (string clip in new[] { "ghostHitSound", "owlHitSound", "balloonHitSound", "goldenStarSound", "silverStarSound", "healthUpSound", "achievementSound", "giftReceivalSound", "gameOverSound", "giftDeliverySound", "menuSwish", "santaLaugh" })
			typeof (santaController).GetField (clip).SetValue (sc, new AudioClip (clip));
		sc.audioCartBells = bells;
		sc.healthBarGreen = new Sprite ("healthBarGreen");
		sc.healthBarOrange = new Sprite ("healthBarOrange");
		sc.healthBarRed = new Sprite ("healthBarRed");
		// Gifts are 0.5 by 0.5 triggers tagged "gift" with a body, so their copies fall under
		// gravity.
		sc.gifts = new[] { "gift1", "gift2", "gift3" }.Select (name => {
			GameObject gift = Prefab (name, "gift", 0.5f, 0.5f, true);
			gift.AddComponent<Rigidbody2D> ();
			return Engine.Prefab (gift);
		}).ToArray ();

		// Built inactive, so goDeliveryScript gets no Start, and its spawn coroutines stay off,
		// until this object is made active.
		goDeliveryScript delivery = Obj ("goGenerator", 0f, 0f, santa, false).AddComponent<goDeliveryScript> ();
		sc.goGenerator = delivery.gameObject;
		sc._goScript = delivery;
		delivery.owl = Engine.Prefab (Prefab ("owl", "EnemyOwl", 1f, 1f, true));
		delivery.ghost = Engine.Prefab (Prefab ("ghost", "EnemyGhost", 1f, 1f, true));
		delivery.balloon = Prefab ("balloon", "powerUp", 1f, 1f, true);
		delivery.balloon.AddComponent<powerUpBalloonScript> ();
		Engine.Prefab (delivery.balloon);
		delivery.silverStar = Prefab ("silverStar", "silverStar", 1f, 1f, true);
		delivery.silverStar.AddComponent<starSelfDestroy> ();
		Engine.Prefab (delivery.silverStar);
		delivery.goldenStar = Prefab ("goldenStar", "goldenStar", 1f, 1f, true);
		delivery.goldenStar.AddComponent<starSelfDestroy> ();
		Engine.Prefab (delivery.goldenStar);

		// The heads-up display: score, health bars and buttons.
		sc.healthAndScore = Obj ("healthAndScore");
		sc.guiScore = Text ("score", sc.healthAndScore, true).guiText;
		sc.guiScore.gameObject.AddComponent<resizeGuiText> ();
		GameObject leftEdge = Obj ("leftEdge", 0f, 4.5f, sc.healthAndScore);
		leftEdge.AddComponent<positionerScript> ().Left = true;
		sc.healthBar = Art ("healthBar", 0f, 4.5f, leftEdge);
		sc.healthBar.GetComponent<SpriteRenderer> ().sprite = sc.healthBarGreen;
		healthBarScript guiHealth = Obj ("healthBarGUI", 0f, 0f, sc.healthAndScore).AddComponent<healthBarScript> ();
		guiHealth.gameObject.AddComponent<GUITexture> ();
		guiHealth.barGreen = new Texture2D ("barGreen");
		guiHealth.barOrange = new Texture2D ("barOrange");
		guiHealth.barRed = new Texture2D ("barRed");
		achivementIcon achievements = Obj ("achievementIcons", 0f, 0f, sc.healthAndScore).AddComponent<achivementIcon> ();
		// Range(1, 5) gives 1 to 5, so the icons are achievement001 to achievement005, all hidden;
		// icons[0] to icons[4] match achivementIcon's five flags in order.
		achievements.icons = Enumerable.Range (1, 5).Select (i => Art ("achievement00" + i, 0f, 2f, achievements.gameObject, false)).ToArray ();
		sc._achievementIcon = achievements;
		sc.pauseButton = Art ("pauseButton", 8f, 4.5f);
		sc.pauseButton.AddComponent<buttonScript> ();
		// The gift button is a GUITexture with no collider; Engine.Click still reaches it by name,
		// and its buttonScript sets deliverGift on santa.
		sc.giftButton = Obj ("giftButton");
		sc.giftButton.AddComponent<GUITexture> ().texture = new Texture2D ("giftButton");
		sc.giftButton.AddComponent<scaleTouchArea> ();
		sc.giftButton.AddComponent<buttonScript> ()._santa = sc;
		muteButtonScript mute = Art ("muteButton", 7f, 4.5f).AddComponent<muteButtonScript> ();
		mute._spriteR = mute.GetComponent<SpriteRenderer> ();
		mute.playIcon = new Sprite ("playIcon");
		mute.muteIcon = new Sprite ("muteIcon");
		mute.switchOn = new AudioClip ("switchOn");
		mute.switchOff = new AudioClip ("switchOff");
		mute.bgMusic = cam.GetComponent<AudioSource> ();
		mute.cartBells = bells;
		mute.bgWindHowl = wind;

		// Background layers, animated while the run goes on.
		sc.parallaxBGs = Obj ("parallaxBGs");
		parallaxScroll parallax = sc.parallaxBGs.AddComponent<parallaxScroll> ();
		// The four names map in order to layers[0] to layers[3]; each SpriteRenderer is returned
		// as its Renderer.
		Renderer[] layers = new[] { "backDrop", "background", "foreground", "foreforeground" }.Select (name => {
			GameObject layer = Art (name, 0f, 0f, sc.parallaxBGs);
			layer.AddComponent<Animator> ();
			return layer.GetComponent<Renderer> ();
		}).ToArray ();
		parallax.backDrop = layers [0];
		parallax.background = layers [1];
		parallax.foreground = layers [2];
		parallax.foreforeground = layers [3];

		// Countdown and story.
		GameObject counterBG = Art ("counterBG", 0f, 1f);
		// Tapping the story panel calls the counter's endStory through buttonScript's
		// "storyTelling" case.
		starterScript starter = Art ("counter", 0f, 1f, counterBG).AddComponent<starterScript> ();
		starter._santa = sc;
		starter.counterBG = new Sprite ("counterBG");
		starter.number3 = new Sprite ("number3");
		starter.number2 = new Sprite ("number2");
		starter.number1 = new Sprite ("number1");
		starter.goImg = new Sprite ("go");
		starter.tapInstruction = Art ("tapInstruction", 0f, -1f, null, false);
		starter.tapInstruction.AddComponent<tapInstructionScript> ();
		starter.highScoreTag = Art ("highScoreTag", 0f, 3f, null, false);
		starter.storyTelling = Art ("storyTelling", 0f, 0f, null, false);
		starter.storyTelling.AddComponent<buttonScript> ()._starter = starter;
		starter.scoreDisplay = sc.healthAndScore;
		starter.pauseButton = sc.pauseButton;
		starter.giftButton = sc.giftButton;
		starter.parallaxBgs = sc.parallaxBGs;
		starter.beepDigit = new AudioClip ("beepDigit");
		starter.beepText = new AudioClip ("beepText");
		starter.audioCartBells = bells;

		// Game over: black dissolve with a "lost" picture, then the score card.
		sc.blackDissolve = Art ("black", 0f, 0f, null, false);
		// Range(1, 3) makes lost1 to lost3, all hidden; gameOverAnimRandomPickUp shows one at
		// random each time black is enabled.
		sc.blackDissolve.AddComponent<gameOverAnimRandomPickUp> ().lostPictures = Enumerable.Range (1, 3).Select (i => Art ("lost" + i, 0f, 0f, sc.blackDissolve, false)).ToArray ();
		sc.scoreCard = Art ("scoreCard", 0f, 0f, null, false);
		sc.guiSantaScore = Text ("scorePoints", sc.scoreCard, false);
		sc.guiSantaDistanceTravelled = Text ("scoreMeters", sc.scoreCard, false);
		sc.guiSantaGiftDelivery = Text ("scoreDelivered", sc.scoreCard, false);
		sc.highScoreStamp = Art ("highScoreStamp", 2f, 2f, sc.scoreCard, false);
		// replayButton and menuButton load "game" and "mainMenu" through buttonScript's name
		// cases.
		Art ("replayButton", -2f, -3f, sc.scoreCard).AddComponent<buttonScript> ();
		Art ("menuButton", 2f, -3f, sc.scoreCard).AddComponent<buttonScript> ();
		Records (sc.scoreCard, false);

		// Scenery.
		GameObject snow = Obj ("snow");
		snow.AddComponent<ParticleSystem> ();
		snow.AddComponent<Renderer> ();
		snow.AddComponent<particleSortingLayerFix> ();
		// A 1 by 10 trigger at x 4 with no body, so only objects that have a body, such as santa,
		// can meet it.
		GameObject startObjects = Obj ("startObjects", 4f, 0f);
		Box (startObjects, 1f, 10f, true);
		startObjects.AddComponent<initObjDeleterScript> ().objectToBeDeleted = new[] { Art ("startSign", 2f, -3f, startObjects), Art ("startTree", 3f, -3f, startObjects) };
		Art ("signPost", 6f, 0f).AddComponent<temp002> ();
		Obj ("debugKeys").AddComponent<temporaryScript0001> ();
	}

	/// <summary>
	/// House templates are solid 2 by 3 boxes centred at y -2.5, so they span -4 to -1 and stand on
	/// the ground's top at -4; generator keeps this y for every copy.
	/// </summary>
	static GameObject House (string name)
	{
		GameObject house = Prefab (name, "house", 2f, 3f, false, -2.5f);
		houseScript script = house.AddComponent<houseScript> ();
		script.off = house.GetComponent<SpriteRenderer> ().sprite;
		script.on = new Sprite (name + "On");
		script.giftReceivalSound = new AudioClip ("giftReceivalSound");
		script.kidsLaugh = new[] { new AudioClip ("kidsLaugh1"), new AudioClip ("kidsLaugh2") };
		Art ("kids", 0f, -1f, house).AddComponent<Animator> ();
		return Engine.Prefab (house);
	}
}
