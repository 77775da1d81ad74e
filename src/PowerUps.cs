using UnityEngine;
using System.Collections;

public class PowerUps : MonoBehaviour {

	public static bool cannotDie = false;
	public bool isInSlowDown;

	void Awake () {
		// A new level starts without invincibility.
		cannotDie = false;
	}

	public void PowerUpCollected (CurrentFirePower power) {
		if (power == CurrentFirePower.Invincibility) {
			StartCoroutine("iInvincibility");
		} else {
			StartCoroutine("iSlowTime");
		}
	}

	IEnumerator iInvincibility () {
		// Set first: SwitchOffColliders hides its colliders only while cannotDie is set.
		cannotDie = true;
		foreach (SwitchOffColliders obstacle in FindObjectsOfType(typeof(SwitchOffColliders))) {
			obstacle.HideCollider();
		}
		yield return new WaitForSeconds(XPSettings.InvinsibleTime);
		cannotDie = false;
	}

	IEnumerator iSlowTime () {
		EchoEffectShit echo = ((GameManager)FindObjectOfType(typeof(GameManager))).GetComponent<EchoEffectShit>();
		isInSlowDown = true;
		echo.WavesOn();
		yield return new WaitForSeconds(XPSettings.InvinsibleTime);
		isInSlowDown = false;
		echo.WavesOff();
	}
}
