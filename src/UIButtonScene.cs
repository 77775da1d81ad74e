using UnityEngine;

/// <summary>
/// Very simple script to load a level when clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Scene Load")]
public class UIButtonScene : MonoBehaviour
{
    public string sceneName;
    public bool stopAllAds;
	
	void OnClick ()
	{
        // An empty scene name makes the click do nothing, banner included.
        if (!string.IsNullOrEmpty(sceneName))
        {
            if (stopAllAds)
            {
                XPBannerAds.Instance.AdmobShowBannerAd(false);
            }
            Application.LoadLevel(sceneName);
        }
    } 
}
