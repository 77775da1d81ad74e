/*
 * At Start, activates the effect object and creates static Retro and TimeDistort post effects. On
 * Android every method returns without doing anything. Start must run before RetroOn, WavesOn or
 * WavesOff.
 */
using UnityEngine;

public class EchoEffectShit : MonoBehaviour
{
		public GameObject effect;
		public static EchoPFX _retro, _waves;
		
		void Start ()
		{
				if (Application.platform == RuntimePlatform.Android) return;
				
				effect.SetActive (true);
				
				_retro = new EchoPFX ("RenderGroup:0", "Retro");
				_waves = new EchoPFX ("RenderGroup:0", "TimeDistort");
		}
	
		public void RetroOn ()
		{
				if (Application.platform != RuntimePlatform.Android)
				_retro.Start ();
		}
	
		public void WavesOn ()
		{
				if (Application.platform != RuntimePlatform.Android)
				_waves.Start ();
		}
	
		public void WavesOff ()
		{
				if (Application.platform != RuntimePlatform.Android)
				_waves.Stop (); 
		}
}
