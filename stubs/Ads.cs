// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements), StartApp's splash, AdMob's banner and interstitial. What a player would see is printed.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// Always ready; a video shown with options is watched to the end.
	/// </summary>
	public static class Advertisement {
		public static bool IsReady () {
			return true;
		}

		public static bool IsReady (string placementId) {
			return true;
		}

		public static void Show () {
			Console.WriteLine ("ad shown");
		}

		public static void Show (string placementId, ShowOptions options) {
			Console.WriteLine ("ad shown: " + placementId);
			options.resultCallback (ShowResult.Finished);
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		public static void showSplash () {
			Console.WriteLine ("splash");
		}
	}
}

public class AdmobBanner {
	public static readonly AdmobBanner instance = new AdmobBanner ();
	bool shown;

	public void show () {
		if (!shown) {
			Console.WriteLine ("banner shown");
		}
		shown = true;
	}

	public void hide () {
		if (shown) {
			Console.WriteLine ("banner hidden");
		}
		shown = false;
	}
}

/// <summary>
/// Shows only an interstitial that was requested, and uses it up.
/// </summary>
public class AdmobInterstitial {
	public static readonly AdmobInterstitial instance = new AdmobInterstitial ();
	bool loaded;

	public void requestInterstitial () {
		loaded = true;
	}

	public void show () {
		if (loaded) {
			Console.WriteLine ("interstitial shown");
		}
		loaded = false;
	}
}
