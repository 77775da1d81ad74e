/*
 * When spawned with a material whose name contains dissolve, calls SwapMaterial. DissolveThis, on
 * an active object, starts the dissolve shader effect and calls SwapMaterial, then calls it again
 * after two seconds.
 */
using UnityEngine;
using System.Collections;

public class DissolveObject : EchoGameObject
{
		#region Initialisation
 
		// Use this for initialization
		void OnEnable ()
		{
		}
	
		void OnSpawned ()
		{
				if (renderer.material.name.Contains ("dissolve")) {
						SwapMaterial ();
				}
		}

		void Start ()
		{
		}
		#endregion
	
		void DissolveThis ()
		{
				if (gameObject.activeSelf) {
						StartCoroutine ("iDissolve");
				}
		}
	
		IEnumerator iDissolve ()
		{
				EchoFXEvent.Dissolve_echoShader (this, -0.5f, 1.5f, 2.0f);
				SwapMaterial ();
		
				yield return new WaitForSeconds (2);
				SwapMaterial ();
		}
}
