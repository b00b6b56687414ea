/*
 * Checks the race level from the menu's Play tap onward by tapping, sending messages and reading
 * printed lines, draw lists and the game's static fields. The areas covered are the countdown, the
 * clock, coins, the pause and game-over menus and the hint for a stopped kart.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play {

	[Fact]
	public void CountdownThenGoThenHornThenHud () {
		var printed = Race (1.5f);
		// Each further second of running shows the next countdown image, ending with goTexture.
		foreach (var number in new [] { "threeTexture", "twoTexture", "oneTexture", "goTexture" })
			Assert.Contains (number, printed += Do ("run 1", "gui"));
		Assert.True (GameUI.gameStart);
		printed += Do ("run 1.5", "gui");
		Assert.Contains ("texClock", printed);
		Assert.Equal (1, Count (printed, "sound: ThreeTwoOne"));
		Assert.Equal (1, Count (printed, "sound: horon"));
	}

	[Fact]
	public void ClockCountsDownFromThirtyWarnsOnceAndStopsAtZero () {
		var printed = Race (6.5f) + Do ("gui");
		// 384x216 is a fifth of the fixed 1920 by 1080 screen.
		Assert.Contains ("Label 77,89 384x216 \"30\" style0", printed);
		Assert.Contains ("DrawTexture 1795,54 86x86 texCoin", printed);
		Assert.Contains ("Label 1728,59 384x216 \"0\" style0", printed);
		Assert.Contains ("\"25\"", Do ("run 5", "gui"));
		// Sixteen seconds later the clock reads 9, drawn as "09" at a shifted spot.
		printed = Do ("run 16", "gui");
		Assert.Contains ("Label 73,103 384x216 \"09\" style0", printed);
		printed += Do ("run 9.3", "gui");
		Assert.Contains ("Label 73,103 384x216 \"00\" style0", printed);
		// The low-time warning sound plays once over the whole run down to zero.
		Assert.Equal (1, Count (printed, "sound: RemTimeSound"));
	}

	[Fact]
	public void KartCountsEachCoinOnceAndRemovesIt () {
		Race (1);
		var coin = GameObject.Find ("Coin").GetComponent<Collider> ();
		// Finish carries no Coin tag, so only the Coin message counts.
		Do ("send Kart OnTriggerEnter Finish", "send Kart OnTriggerEnter Coin");
		// The same collider, sent again, reads as destroyed and adds nothing.
		GameObject.Find ("Kart").SendMessage ("OnTriggerEnter", coin);
		Assert.Null (GameObject.Find ("Coin"));
		Assert.Equal (1, Kart.coinNo);
		Assert.Equal (1, PlayerPrefs.GetInt ("CoinCount"));
		Assert.Contains ("Label 1728,59 384x216 \"1\" style0", Do ("run 6", "gui"));
	}

	[Fact]
	public void PauseStopsTimeAndShowsOneAdEachTime () {
		Assert.Contains ("time scale 1", Race (3) + Do ("key Escape", "run 0.04", "show"));
		// After four more seconds a tap at 100 280 pauses the race, and 900 430 then resumes it.
		var printed = Do ("run 4", "click 100 280", "run 0.1", "show", "gui", "run 1");
		Assert.Contains ("time scale 0", printed);
		Assert.Contains ("DrawTexture 672,216 576x108 paused", printed);
		Assert.Contains ("time scale 1", printed += Do ("click 900 430", "run 0.1", "show"));
		printed += Do ("key Escape", "run 1");
		// Two pauses, one by tap and one by Escape, give two ads.
		Assert.Equal (2, Count (printed, "ad: unity show defaultZone"));
		printed = Do ("key Escape", "run 0.04", "show", "show HUD", "key Escape", "run 0.04");
		Assert.Contains ("time scale 1", printed);
		Assert.Contains ("AudioSource on playing", printed);
		Assert.Equal (1, Count (printed, "ad: unity show defaultZone"));
	}

	[Fact]
	public void PauseMenuRestartsOrLeavesAtFullSpeed () {
		// 900 590 restarts the race, so the level loads a second time.
		var printed = Race (7) + Do ("key Escape", "run 0.04", "click 900 590", "run 0.1", "show");
		Assert.Equal (2, Count (printed, "load: Circuit_01"));
		Assert.Contains ("time scale 1", printed);
		// 900 750 leaves for the menu.
		printed = Do ("run 7", "key Escape", "run 0.04", "click 900 750", "run 0.1", "show");
		Assert.Contains ("load: menu", printed);
		Assert.Contains ("time scale 1", printed);
	}

	[Fact]
	public void GameOverShowsThisRaceCoinsAndRestartsANewRace () {
		Race (1);
		// Thirty-seven seconds outlast the 30-second clock, so the game is over when Escape is
		// pressed.
		var printed = Do ("send Kart OnTriggerEnter Coin", "run 37", "key Escape", "run 0.04", "show", "gui");
		Assert.Contains ("\"Collected Coins 1\"", printed);
		Assert.Equal (1, Count (printed, "ad: heyzap show default"));
		Assert.Contains ("time scale 1", printed);
		Assert.Contains ("load: Circuit_01", Do ("click 900 590", "run 0.1"));
		Assert.False (Kart.isGameOver);
		Assert.Equal (0, Kart.coinNo);
		Assert.Equal (0, PlayerPrefs.GetInt ("CoinCount"));
	}

	[Fact]
	public void HintBlinksOnlyWhileTheRacingKartStands () {
		Race (1);
		var hint = GameObject.Find ("Hint").GetComponent<GUITexture> ();
		// Each "run 0.04" is one frame; through these 120 frames, four seconds in all, the hint
		// stays on.
		for (int frame = 0; frame < 120; frame++) {
			Do ("run 0.04");
			Assert.True (hint.enabled);
		}
		Do ("run 1.5");
		// Once racing, the standing kart's hint is on during even whole seconds of game time and
		// off during odd ones.
		for (int frame = 0; frame < 60; frame++) {
			Do ("run 0.04");
			Assert.Equal ((int) Time.time % 2 == 0, hint.enabled);
		}
		var shown = hint.enabled;
		// Moving at 5, the kart no longer stands, so the hint keeps its last state.
		Do ("push Kart 0 0 5");
		for (int frame = 0; frame < 60; frame++) {
			Do ("run 0.04");
			Assert.Equal (shown, hint.enabled);
		}
	}
}
