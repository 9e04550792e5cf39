/*
 * Each test first calls Play.Start to reset the static flags and give PlayerPrefs a fresh file,
 * then drives the game through typed commands and checks the score, gifts, sounds and saved
 * records that follow.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void AHouseScoresOnce ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		GameObject house = Play.Ahead ("house", santa.transform.position.x) [0];
		// Steps one frame at a time until santa is within 0.3 of the house.
		while (santa.transform.position.x < house.transform.position.x - 0.3f)
			Play.Type ("frames 1");
		int score = santa.score;
		// Space is pressed twice, yet only one gift, 100 points and one sound may follow.
		string log = Play.Type ("key Space", "frames 10", "key Space", "frames 80");
		Assert.Equal (1f, santa.houseGifted);
		Assert.Equal (score + 100, santa.score);
		Assert.Single (log.Split ('\n'), line => line == "[sound] giftReceivalSound");
	}

	[Fact]
	public void MilestonesPassOneAFrameInOrder ()
	{
		Play.Start ();
		santaController santa = Play.Game ();
		int score = santa.score;
		Play.Move (santa, 2001f);
		Play.Type ("frames 2");
		Assert.Equal (score + 200, santa.score);
		Assert.True (Play.Active ("achievement001"));
		Play.Type ("frames 1");
		Assert.Equal (score + 1200, santa.score);
		Play.Type ("frames 4");
		// Four frames later the score has gained 200 + 1000 + 2500 + 5000 + 10000 + 20000 = 38700.
		Assert.Equal (score + 200 + 1000 + 2500 + 5000 + 10000 + 20000, santa.score);
		Assert.True (Play.Active ("achievement005"));
		Play.Type ("frames 5");
		// Five more frames add nothing, so that total is final.
		Assert.Equal (score + 38700, santa.score);
	}

	[Fact]
	public void RecordsAreSavedOnlyWhenBeaten ()
	{
		// Both records start at 1000000, so one short run cannot beat them.
		Play.Start (highScore: 1000000);
		PlayerPrefs.SetInt ("longestRun", 1000000);
		string log = Play.Crash (Play.Game ());
		Assert.DoesNotContain ("We have a new", log);
		Assert.False (Play.Active ("highScoreStamp"));
		Assert.Equal (1000000, PlayerPrefs.GetInt ("highScore"));
		Assert.Equal (1000000, PlayerPrefs.GetInt ("longestRun"));
	}
}
