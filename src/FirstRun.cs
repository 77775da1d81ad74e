/*
 * On the first launch, if SIS.DBManager has an instance, grants three bombs and three slow-time
 * items, then saves a FirstRun flag so this happens only once.
 */
using UnityEngine;

public class FirstRun : MonoBehaviour {
	
	void Awake () {
		if(!PlayerPrefs.HasKey("FirstRun") && SIS.DBManager.GetInstance()){
			Debug.Log("First run");
			
			SIS.DBManager.IncrementPlayerData(XPSettings.VP_BombName, 3); //3 Bombs
			SIS.DBManager.IncrementPlayerData(XPSettings.VP_SlowTime, 3); //3 Slowtime
			
			PlayerPrefs.SetInt("FirstRun", 1);
			PlayerPrefs.Save();
		}
		
	}
	
	
	void Update () {
	
	
	}
}
