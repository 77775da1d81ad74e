using UnityEngine;

public class MoveSkyBox : MonoBehaviour {
	public Transform player;
	Transform thisTransform;
	// Use this for initialization
	void Awake () {
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Copies only the player's depth; x and y stay unchanged.
		thisTransform.position = new Vector3(thisTransform.position.x, thisTransform.position.y, player.position.z);
	}
}
