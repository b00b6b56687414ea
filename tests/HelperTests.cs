/*
 * Checks the race level's smaller scripts by driving the console start and reading what it prints,
 * along with the scene's objects and components. Each test starts from a freshly booted menu, and
 * most enter the race first.
 */
using UnityEngine;
using Xunit;

public class HelperTests : Play {

	[Fact]
	public void BillboardTurnsOnlyAboutTheVerticalToFaceTheCameraAndHidesBehindIt () {
		var printed = Race (0.1f) + Do ("show Tree");
		// 194° is atan2(-5, -20), the heading from the tree at (5, 0, 10) to the camera at (0, 2,
		// -10), with pitch left at 0.
		Assert.Contains ("Tree at (5.0, 0.0, 10.0), angles (0.0, 194.0, 0.0)", printed);
		Assert.Contains ("Renderer on", printed);
		// At z -20 the tree lies behind the camera, which stands at z -10.
		Assert.Contains ("Renderer off", Do ("move Tree 0 0 -20", "run 0.04", "show Tree"));
		Assert.Contains ("Renderer on", Do ("move Tree 5 0 10", "run 0.04", "show Tree"));
	}

	[Fact]
	public void FpsCounterCountsRealFramesWhileTimeStandsAndF12Toggles () {
		// The tap at 1600 830 opens help, which stops time, yet the counter reads 30 or 31,
		// because real time here counts frames at 30 per second.
		Assert.Matches ("FPS : 3[01].00", Do ("run 0.1", "click 1600 830", "run 2.1", "gui"));
		Assert.DoesNotContain ("FPS", Do ("key F12", "run 0.04", "gui"));
		Assert.Contains ("FPS", Do ("key F12", "run 0.04", "gui"));
	}

	[Fact]
	public void FogTakesTheLevelsColour () {
		Assert.Contains ("fog RGBA(0.500, 0.600, 0.700, 1.000)", Race (0.04f) + Do ("show"));
	}

	[Fact]
	public void FinishTriggerLoadsItsLevel () {
		Race (0.1f);
		Assert.Contains ("load: menu", Do ("send Finish OnTriggerEnter Kart", "run 0.04"));
	}

	[Fact]
	public void MouseLookFollowsItsAxesWithThePitchClamped () {
		Race (0.1f);
		// Mouse X 2 gives 30° of yaw; Mouse Y 10 would pitch by 150°, but this is clamped to 60°
		// and shown as 300.
		Assert.Contains ("angles (300.0, 30.0, 0.0)", Do ("axis Mouse X 2", "axis Mouse Y 10", "run 0.04", "show Main Camera"));
		var look = new GameObject ("Look");
		look.AddComponent<Rigidbody> ();
		var mouse = look.AddComponent<MouseLook> ();
		mouse.axes = MouseLook.RotationAxes.MouseX;
		var printed = Do ("axis Mouse X 1", "axis Mouse Y 1", "run 0.04", "show Look");
		Assert.Contains ("angles (0.0, 15.0, 0.0)", printed);
		Assert.Contains ("rotation frozen", printed);
		mouse.axes = MouseLook.RotationAxes.MouseY;
		Assert.Contains ("angles (345.0, 15.0,", Do ("axis Mouse X 1", "axis Mouse Y 1", "run 0.04", "show Look"));
	}

	[Fact]
	public void CoinSpinsWithGameTimeAndNotWhilePaused () {
		Race (6.5f);
		var coin = GameObject.Find ("Coin").transform;
		var before = coin.localEulerAngles.y;
		Do ("run 1");
		// The 90 comes from the coin's axisSpeed of 90° per second of game time.
		Assert.Equal (before + 90, coin.localEulerAngles.y, 0.5);
		Do ("key Escape", "run 0.04");
		before = coin.localEulerAngles.y;
		Do ("run 1");
		Assert.Equal (before, coin.localEulerAngles.y, 0.01);
	}

	[Fact]
	public void KartStartsAtItsStartAndGoesBackThereFromBelowUnderY () {
		Assert.Contains ("Kart at (0.0, 0.5, 0.0)", Race (0.1f) + Do ("show Kart"));
		Assert.Contains ("Kart at (0.0, -4.0, 0.0)", Do ("move Kart 0 -4 0", "run 0.04", "show Kart"));
		// Below underY, which is -5, the kart returns to its start; at -4 it stays where it is.
		Assert.Contains ("Kart at (0.0, 0.5, 0.0)", Do ("move Kart 0 -6 0", "run 0.04", "show Kart"));
	}
}
