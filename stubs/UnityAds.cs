// Stand-in for the Unity Ads SDK: each call prints one "ad: …" line and shows nothing.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Initialize (string appId, bool testMode) {
			Console.WriteLine ("ad: unity initialize");
		}

		public static void Show (string zoneId) {
			Console.WriteLine ("ad: unity show " + zoneId);
		}
	}
}
