// Stand-in for the AdMob plug-in: no ad is fetched; it logs and keeps whether the banner shows.
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid {
	public static bool bannerShown;

	public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement) {
		bannerShown = true;
		Debug.Log("AdMob banner " + adUnitId + " created at " + placement);
	}

	public static void hideBanner (bool shouldHide) {
		bannerShown = !shouldHide;
		Debug.Log("AdMob banner " + (shouldHide ? "hidden" : "shown"));
	}
}
