/*
 * Hides this object's renderer when it starts, while the object itself stays active.
 */
using UnityEngine;

[AddComponentMenu("Welsalin/SpeedRun/Disable Renderes")]
public class DisableRenderes : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				
				transform.renderer.enabled=false;
		}
	
	
}
