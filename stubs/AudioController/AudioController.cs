// Stand-in for the AudioController plug-in: logs what it is asked to play and stop; nothing is heard.
using UnityEngine;

public static class AudioController {
	public static void Play (string audioID) => Debug.Log("AudioController.Play " + audioID);
	public static void Stop (string audioID) => Debug.Log("AudioController.Stop " + audioID);
}
