using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Boots the console start with no PlayerPrefs and feeds it commands as a player types them.</summary>
public abstract class Play {
	protected readonly string prefs = Path.Combine (AppContext.BaseDirectory, "playerprefs.txt");
	readonly StringWriter output = new StringWriter ();

	protected Play () {
		File.Delete (prefs);
		// Only the game's Quit ends a run with the quit prompt open; a new run starts without it.
		CameraAnimation.isQuit = false;
		Console.SetOut (output);
		Console.SetError (TextWriter.Null);
		Program.Boot (prefs);
	}

	/// <summary>What the start prints for these commands.</summary>
	protected string Do (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (var command in commands)
			Program.Command (command);
		return output.ToString ();
	}

	/// <summary>Taps Play in the menu and runs the race for that many seconds.</summary>
	protected string Race (float seconds) {
		return Do ("run 0.1", "click 900 600", "run 0.04", "run " + seconds);
	}

	protected static int Count (string text, string part) {
		return Regex.Matches (text, Regex.Escape (part)).Count;
	}
}
