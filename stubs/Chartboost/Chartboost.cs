// Stand-in for the Chartboost ad SDK: there is no ad network here, so no ad is ever cached or
// shown; each request is printed and the reward event is never raised.
using System;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation MainMenu = new CBLocation ("Main Menu");
		public static readonly CBLocation GameOver = new CBLocation ("Game Over");
		readonly string text;

		CBLocation (string text) {
			this.text = text;
		}

		public override string ToString () {
			return text;
		}
	}

	public static class Chartboost {
		public static event Action<CBLocation, int> didCompleteRewardedVideo { add { } remove { } }

		static void Asked (string request) {
			Debug.Log ("Chartboost: " + request);
		}

		public static void Create () {
			Asked ("Create");
		}

		public static bool hasInterstitial (CBLocation location) {
			return false;
		}

		public static void cacheInterstitial (CBLocation location) {
			Asked ("cacheInterstitial " + location);
		}

		public static void showInterstitial (CBLocation location) {
			Asked ("showInterstitial " + location);
		}

		public static bool hasRewardedVideo (CBLocation location) {
			return false;
		}

		public static void cacheRewardedVideo (CBLocation location) {
			Asked ("cacheRewardedVideo " + location);
		}

		public static void showRewardedVideo (CBLocation location) {
			Asked ("showRewardedVideo " + location);
		}
	}
}
