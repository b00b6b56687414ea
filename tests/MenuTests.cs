/*
 * Checks the menu by tapping at screen points and reading the printed loads, sounds, URLs and draw
 * lists. PlayerPrefs live in a file that the tests write and read back. Calling Program.Boot again
 * shows what survives a restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void PlayButtonClicksAndLoadsTheRace () {
		// 900 600 lies on the Play button, which is the same tap Play.Race uses.
		var printed = Do ("run 0.1", "click 900 600", "run 0.1");
		Assert.Contains ("sound: buttonClick", printed);
		Assert.Contains ("load: Circuit_01", printed);
	}

	[Fact]
	public void MusicChoiceIsSavedAtOnceAndMutesTheMenu () {
		// A value other than True or False still reads as music on, and it is rewritten as "True".
		File.WriteAllText (prefs, "MusicOn\tmaybe\n");
		Assert.DoesNotContain ("muted", Do ("run 0.1", "show Camera"));
		Assert.Equal ("True", PlayerPrefs.GetString ("MusicOn"));
		Do ("click 840 830", "run 0.1");
		// The file holds the choice right after the click, before any quit.
		Assert.Contains ("MusicOn\tFalse", File.ReadAllText (prefs));
		Program.Boot (prefs);
		// The rebooted menu reads False and starts its music muted.
		Assert.Contains ("AudioSource on playing muted", Do ("run 0.1", "show Camera"));
	}

	[Fact]
	public void SoundChoiceSetsTheListenerVolumeAndSurvivesARestart () {
		Assert.Contains ("listener volume 1", Do ("run 0.1", "show"));
		Assert.Equal ("True", PlayerPrefs.GetString ("SoundOn"));
		Assert.Contains ("listener volume 0", Do ("click 1230 830", "run 0.1", "show"));
		Program.Boot (prefs);
		Assert.Contains ("listener volume 0", Do ("run 0.1", "show"));
		Assert.Contains ("listener volume 1", Do ("click 1230 830", "run 0.1", "show"));
	}

	[Fact]
	public void HelpStopsTimeAndBackOrEscapeClosesItFirst () {
		Assert.Contains ("helpbg", Do ("run 0.1", "click 1600 830", "run 0.1", "gui"));
		Assert.Contains ("time scale 0", Do ("show"));
		var closed = Do ("key Escape", "run 0.04", "show", "gui");
		Assert.Contains ("time scale 1", closed);
		Assert.DoesNotContain ("helpbg", closed);
		Assert.DoesNotContain ("texQuit", closed);
		// 1700 400 closes help with its own button, which also sets time running again.
		Assert.Contains ("time scale 1", Do ("click 1600 830", "run 0.1", "click 1700 400", "run 0.1", "show"));
	}

	[Fact]
	public void EscapeTogglesTheQuitPromptAndYesQuits () {
		Assert.Contains ("texQuit", Do ("run 0.1", "key Escape", "run 0.04", "gui"));
		Assert.DoesNotContain ("texQuit", Do ("key Escape", "run 0.04", "gui"));
		// 1250 700 answers no and closes the prompt, while 600 700 answers yes and quits.
		Assert.DoesNotContain ("texQuit", Do ("key Escape", "run 0.04", "click 1250 700", "run 0.1", "gui"));
		Assert.Contains ("quit", Do ("key Escape", "run 0.04", "click 600 700", "run 0.1"));
		// After the quit, every command returns false.
		Assert.False (Program.Command ("run 1"));
	}

	[Fact]
	public void EscapeOpensTheQuitPromptAfterAGameOver () {
		Race (38);
		// 900 750 leaves the game-over screen for the menu, and Kart.OnDestroy clears game over,
		// so Escape opens the prompt again.
		Assert.Contains ("texQuit", Do ("click 900 750", "run 0.1", "key Escape", "run 0.04", "gui"));
	}

	[Fact]
	public void MoreAppsOpensTheStudioPage () {
		Assert.Contains ("url: https://play.google.com/store/apps/developer?id=Sample+Studio", Do ("run 0.1", "click 450 830", "run 0.1"));
	}

	[Fact]
	public void CameraEventPlaysTheCountdownOnceAndHandsOnTheListener () {
		var printed = Do ("run 0.1", "send Camera makeSound", "send Camera makeSound", "show Camera");
		Assert.Contains ("Animation on CamAnimation", printed);
		// Sent twice, the event still plays the countdown sound only once.
		Assert.Equal (1, Count (printed, "sound: ThreeTwoOne"));
		Assert.Contains ("AudioListener off", printed);
		Assert.Contains ("AudioListener on", Do ("show camObj"));
	}

	[Fact]
	public void MenuStartsHeyzapAndFetchesAnInterstitial () {
		var printed = Do ("run 0.1");
		Assert.Contains ("ad: heyzap start", printed);
		Assert.Contains ("ad: heyzap fetch default", printed);
	}
}
