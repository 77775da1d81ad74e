/*
 * On start, loads the scene named in XPSettings.CurrentLevelToLoad, first saving an unlock flag
 * when marked paid.
 */
using UnityEngine;

public class XPLoader : MonoBehaviour {

	public bool isPaidVersion;

	// Use this for initialization
	void Start () {
	
		if (isPaidVersion) {
			PlayerPrefs.SetInt("Unlock", 1);
		
		}
		
		Application.LoadLevel(XPSettings.CurrentLevelToLoad);
	}
	
}
