// Runs the game as the example does, on a fresh engine and prefs file, and keeps what it prints.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	/// <summary>
	/// Only the temp name is kept. The file is deleted at once so each test starts with no prefs.
	/// </summary>
	protected readonly string prefs = Path.GetTempFileName ();
	StringWriter output = new StringWriter ();

	protected Play ()
	{
		File.Delete (prefs);
		Engine.Out = output;
	}

	// Starts the game; the settings the prefs hold first, set as the game's own code sets them.
	protected void Start (Action before = null)
	{
		PlayerPrefs.FilePath = prefs;
		Engine.Reset ();
		if (before != null) {
			// Prefs set before the start are saved to the file so that Game.Start reads them.
			before ();
			PlayerPrefs.Save ();
		}
		Game.Start (prefs);
	}

	// Types the lines; what the game printed meanwhile.
	protected string Type (params string[] lines)
	{
		// Cleared on each call, so the result and Printed hold only this call's output.
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			Game.Command (line);
		return output.ToString ();
	}

	protected string Printed { get { return output.ToString (); } }

	// From the start to the menu.
	protected void ToMenu (Action before = null)
	{
		Start (before);
		Type ("frames 220");
	}

	// Moves the shop's buses left or right, once for each of times.
	protected string Browse (string side, int times)
	{
		string printed = "";
		for (int i = 0; i < times; i++)
			printed += Type ("click Buses " + side + "_btn true", "frames 45", "click Buses " + side + "_btn false", "frames 2");
		return printed;
	}

	protected static int Count (string text, string part)
	{
		// Split gives one more piece than there are matches; e.g. two matches give three pieces.
		return text.Split (part).Length - 1;
	}

	protected static T Find<T> (string name) where T : class
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public void Dispose ()
	{
		// Any exception the game printed fails the test here.
		Assert.DoesNotContain ("Exception", output.ToString ());
		Engine.Out = Console.Out;
		File.Delete (prefs);
	}
}
