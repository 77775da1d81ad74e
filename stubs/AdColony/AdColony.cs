// Stand-in for the AdColony plug-in: no ad is fetched; a zone key that is not empty has a video, and a rewarded one ends at once.
using UnityEngine;

public static class AdColony {
	public delegate void V4VCResultDelegate (bool success, string name, int amount);

	public static V4VCResultDelegate OnV4VCResult;
}

public static class ADCAdManager {
	public static bool IsVideoAvailableByZoneKey (string zoneKey) => !string.IsNullOrEmpty(zoneKey);

	public static void ShowVideoAdByZoneKey (string zoneKey, bool isV4VC, bool showPopup) {
		Debug.Log("AdColony video shown in zone " + zoneKey);
		if (isV4VC) AdColony.OnV4VCResult?.Invoke(true, zoneKey, 1);
	}
}
