/*
 * Holds shared static drag defaults for the player car, readable without an instance.
 */
using UnityEngine;

public class PlayerCarSettings : MonoBehaviour {
	
	public static float playerAngularCarDrag	= 1.0f;
	public static float playerCarDrag			= 0.7f;
}
