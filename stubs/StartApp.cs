// Stand-in for the StartApp ad SDK, not the SDK: no ad network is reached; it prints the ad it
// would show.
using UnityEngine;

namespace StartApp {

	public static class StartAppWrapper {
		static bool loaded;

		public static void loadAd() {
			loaded = true;
		}

		// Shows the loaded ad once.
		public static void showAd() {
			if (loaded)
				Debug.Log("StartApp: ad shown");
			loaded = false;
		}

		// Shows the loaded ad, if there is one, and answers whether it did.
		public static bool onBackPressed(string gameObjectName) {
			bool shown = loaded;
			showAd();
			return shown;
		}
	}
}
