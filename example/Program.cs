// The program's start. It does the engine's part: registers the two scenes, loads "mainMenu",
// and runs frames on commands typed one a line, until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Execute (line);
	}

	public static void Start ()
	{
		Engine.Start (Scenes.All, "mainMenu");
	}

	public static void Execute (string line)
	{
		string[] w = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Array.Resize (ref w, 5);
		try {
			switch (w [0]) {
			case null:
				break;
			case "frames":
				for (int n = int.Parse (w [1]); n > 0 && !Engine.quit; n--)
					Engine.Frame ();
				break;
			case "key":
				Engine.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), w [1]));
				break;
			case "hold":
			case "release":
				Engine.HoldButton (w [1], w [0] == "hold");
				break;
			case "touch":
				Engine.AddTouch (float.Parse (w [1]), float.Parse (w [2]), (TouchPhase)Enum.Parse (typeof (TouchPhase), w [3]), int.Parse (w [4]));
				break;
			case "click":
				if (!Engine.Click (w [1]))
					Console.WriteLine ("no active object " + w [1]);
				break;
			case "platform":
				Application.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), w [1]);
				break;
			case "show":
				foreach (GameObject g in Engine.Active ())
					Console.WriteLine (Engine.Describe (g));
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException) {
			Console.WriteLine ("bad command: " + line);
		}
	}
}
