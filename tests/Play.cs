using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The engine and staticScript are static: one test at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the program as a user would, from clean PlayerPrefs and static flags, and
/// types commands into it.</summary>
static class Play
{
	static StringWriter output;
	// Taken before any test runs, as the program starts.
	static readonly Dictionary<FieldInfo, object> defaults = typeof (staticScript).GetFields ().ToDictionary (f => f, f => f.GetValue (null));

	public static void Start (bool greeting = false, int highScore = 0)
	{
		foreach (FieldInfo f in defaults.Keys)
			f.SetValue (null, defaults [f]);
		// Where a test is not about the greeting card, it was shown earlier in this run.
		staticScript.showGreeingCard = greeting;
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs"));
		if (highScore > 0)
			PlayerPrefs.SetInt ("highScore", highScore);
		output = new StringWriter ();
		Console.SetOut (output);
		Program.Start ();
	}

	/// <summary>Types the commands; gives back what the program printed meanwhile.</summary>
	public static string Type (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			Program.Execute (command);
		return output.ToString ().Substring (from);
	}

	/// <summary>From the menu into the game, past the story; Fire1 held keeps santa at the ceiling.</summary>
	public static santaController Game (int framesAfterStory = 210, string platform = "WindowsPlayer")
	{
		Type ("platform " + platform, "hold Fire1", "click playButton", "frames 3", "click storyTelling", "frames " + framesAfterStory);
		return Find<santaController> ("santa");
	}

	/// <summary>Lets santa fall into a house and waits for the score card's figures.</summary>
	public static string Crash (santaController santa)
	{
		string log = Type ("release Fire1");
		for (int i = 0; i < 1000 && !santa.dead; i++)
			log += Type ("frames 1");
		return log + Type ("frames 120");
	}

	public static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static bool Active (string name)
	{
		return GameObject.Find (name);
	}

	public static string Sprite (string name)
	{
		return Find<SpriteRenderer> (name).sprite.name;
	}

	/// <summary>The active objects of that name, nearest ahead of x first.</summary>
	public static GameObject[] Ahead (string name, float x)
	{
		return Engine.Active ().Where (g => g.name == name && g.transform.position.x > x).OrderBy (g => g.transform.position.x).ToArray ();
	}

	/// <summary>Puts santa at x in the ceiling lane, or onto a spot, as a jump of the run.</summary>
	public static void Move (santaController santa, float x, float y = 4.5f)
	{
		santa.transform.position = new Vector3 (x, y, 0f);
	}

	public static string Digits (string prefix)
	{
		return string.Concat (Enumerable.Range (0, 8).Select (i => Find<SpriteRenderer> (prefix + i))
			.Where (r => r.enabled).Select (r => r.sprite.name.Substring (5)));
	}
}
