/*
 * Turns off every BoxCollider on this object and its children while the invincibility power-up is
 * active, then turns them back on after a delay.
 */
using UnityEngine;
using System.Collections;

public class SwitchOffColliders : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void HideCollider () {
		// When PowerUps.cannotDie is false, HideCollider does nothing and the colliders stay on.
		if (PowerUps.cannotDie) {
			StartCoroutine ("iHideCollider");
		}
	}
	
	void ShowCollider () {
		foreach (BoxCollider box in gameObject.GetComponentsInChildren<BoxCollider>()) {
			box.enabled = true;
		}
	}
	
	IEnumerator iHideCollider () {

		foreach (Transform t in gameObject.GetComponentsInChildren<Transform>()) {
			if (t.GetComponent<BoxCollider>()) {

				t.GetComponent<BoxCollider>().enabled = false;
			
			}
		}
				
		
		// The colliders stay off 2 s longer than InvinsibleTime, so with the default 10 they come
		// back after 12 s.
		yield return new WaitForSeconds (XPSettings.InvinsibleTime + 2);
		ShowCollider ();


	}
	
}
