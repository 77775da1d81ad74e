using UnityEngine;
using System.Collections;


public class XPRewards : MonoBehaviour {
	

	public TypeOfReward typeOfReward;
	public string urlToLaunch;
	private bool isRewarded;
	
	void Start () {
		
		// Once the like is recorded, instant-reward objects remove themselves on load so the
		// reward is not offered again.
		if (PlayerPrefs.GetInt("Facebook") == 1 && typeOfReward == TypeOfReward.InstantReward) {
			Destroy(this.gameObject);
		}

	}

	
	public void LoadFacebookLike()
	{
		
		if (!string.IsNullOrEmpty(urlToLaunch) && !isRewarded) {
			isRewarded = true;
			

		    if (SIS.DBManager.GetInstance() != null)
		    {
		        // Coins are granted at once, before the 2 s delay and before the flag is saved; a
		        // second press before then grants nothing.
		        SIS.DBManager.IncreaseFunds(XPSettings.VP_coins, 1000);

		    }
		    
		    StartCoroutine("iLoadFacebookLike");
		}
	}
	
	
	
	IEnumerator iLoadFacebookLike(){
	
		
		yield return new WaitForSeconds(2.0f);
		
		PlayerPrefs.SetInt("Facebook", 1);
		// Saved explicitly so the flag persists if the app closes after the link opens.
		PlayerPrefs.Save();
		
		Destroy(this.gameObject);
		Application.OpenURL(urlToLaunch);
	}
	
}
