// Stand-in for the iTween plug-in: MoveAdd moves an object by x/y/z over "time" seconds.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveAdd (GameObject target, Hashtable args) {
		Vector3 by = new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
		target.AddComponent<iTween>().StartCoroutine(Move(target.transform, by, Get(args, "time", 1)));
	}

	static float Get (Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : otherwise;

	static IEnumerator Move (Transform target, Vector3 by, float time) {
		for (float done = 0; done < time; done += Time.deltaTime) {
			// Movement here is linear, whereas iTween eases with easeOutExpo by default.
			target.position += by * (System.Math.Min(Time.deltaTime, time - done) / time);
			yield return null;
		}
	}
}
