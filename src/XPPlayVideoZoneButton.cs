/*
 * Shows a ready or not-ready texture depending on whether an AdColony video is available for
 * zoneIdKey, plays that video when the button is pressed, and rewards the player when a
 * currency-grant result arrives.
 */
using UnityEngine;




public class XPPlayVideoZoneButton : MonoBehaviour
{
	public GameObject readyTexture;
	public GameObject notReadyTexture;
	public string message;
	public UILabel messageLabel;
	public GameObject target;
	public string zoneIdKey = string.Empty;
	public bool state = true;

	/// <summary>
	/// The handler is subscribed only while the button is enabled, and OnDisable removes the same
	/// handler, so a disabled button does not react to grant results.
	/// </summary>
	void OnEnable() {
		AdColony.OnV4VCResult += onV4VCResult;
	}
	
	void OnDisable() {
		AdColony.OnV4VCResult -= onV4VCResult;
	}
				
				
	// Update is called once per frame
	void Update ()
	{
			// This is checked every frame, so the visible texture follows video availability
			// without any callback.
			if (ADCAdManager.IsVideoAvailableByZoneKey (zoneIdKey)) {
					NGUITools.SetActive (readyTexture, true);
					NGUITools.SetActive (notReadyTexture, false);
			} else {
					NGUITools.SetActive (readyTexture, false);
					NGUITools.SetActive (notReadyTexture, true);
			}
	}

	public void PerformButtonPressLogic () {

		if (ADCAdManager.IsVideoAvailableByZoneKey (zoneIdKey)) {
						Debug.Log (zoneIdKey + " triggered playing a video ad.");
						ADCAdManager.ShowVideoAdByZoneKey (zoneIdKey, true, true);
				} else {
						Debug.Log (gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
				}
	}


        		        		 // onV4VCResult : This is your event handler for responding to currency grant result notifications
        		        		 private void onV4VCResult(bool success, string name,  int amount) {

		// The reported name and amount are only logged. A successful result adds a fixed 1000 to
		// the XPSettings.VP_coins fund, and a failed result changes nothing.
		if (success) {
			Debug.Log("V4VC SUCCESS: name = "+name+", amount = "+amount);
			
			if(SIS.DBManager.GetInstance()){
				SIS.DBManager.IncreaseFunds(XPSettings.VP_coins,1000);
			}
			
			if(target)        
				NGUITools.SetActive(target,state);
			
			
			if(message!= null && messageLabel !=null){
				messageLabel.text = message;
			}
		}        		        		        		
        		        		 }

	
}
