// Stand-in for the AdColony ad SDK, not the SDK: no ad network is reached. A zone has a video once
// Configure named it, until ShowVideoAd plays it (printed); the SDK reports it on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony {
	public static Action<bool, string> OnAdAvailabilityChange;
	static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
		zones.UnionWith(zoneIds);
		new GameObject("AdColony").AddComponent<Notifier>().zoneIds = zoneIds;
	}

	public static bool IsVideoAvailable(string zoneId) {
		return zones.Contains(zoneId);
	}

	// Plays the zone's video, which is then used up.
	public static bool ShowVideoAd(string zoneId) {
		bool shown = zones.Remove(zoneId);
		if (shown)
			Debug.Log("AdColony: video ad played in zone " + zoneId);
		return shown;
	}

	// Hands the availability of the configured zones to the game on the main thread.
	class Notifier : MonoBehaviour {
		public string[] zoneIds;

		void Update() {
			foreach (string zoneId in zoneIds) {
				if (OnAdAvailabilityChange != null)
					OnAdAvailabilityChange(true, zoneId);
			}
			Destroy(gameObject);
		}
	}
}
