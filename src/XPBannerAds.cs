using UnityEngine;
using SIS;

public class XPBannerAds : MonoBehaviour
{
	public static XPBannerAds Instance;
	string id;
	string zoneId;
	public string admobAndroidId = "ca-app-pub-0000000000000000/0000000000";

	public int numberOfTimesBeforeVideo = 3;


	// Use this for initialization
	void Awake ()
	{
	
		// Only the first instance is kept in Instance; a later one destroys its own object.
		if(Instance != null)
			Destroy(gameObject);
		else
			Instance = this;
		
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start ()
	{


		AdMobAndroid.createBanner ( admobAndroidId  , AdMobAndroidAd.smartBanner , AdMobAdPlacement.TopCenter );    
		AdmobShowBannerAd(true);


	}



	public void AdmobShowBannerAd(bool show)
	{

		// hideBanner takes the inverse flag, so show=true passes false.
		if(show)
			AdMobAndroid.hideBanner ( false );
		else
			AdMobAndroid.hideBanner ( true );
	}

}
