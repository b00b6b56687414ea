// Stand-in for the Heyzap ads SDK: each call prints one "ad: …" line and shows nothing.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int options) {
		Console.WriteLine ("ad: heyzap start");
	}
}

public static class HZInterstitialAd {
	public static void fetch (string tag) {
		Console.WriteLine ("ad: heyzap fetch " + tag);
	}

	public static void show (string tag) {
		Console.WriteLine ("ad: heyzap show " + tag);
	}
}
