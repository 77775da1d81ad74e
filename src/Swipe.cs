using UnityEngine;

public class Swipe : MonoBehaviour {

	// How far down the screen a press must be released to count as a swipe.
	public float minSwipeDistance = 50f;

	private Vector3 startPosition;

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			startPosition = Input.mousePosition;
		} else if (Input.GetMouseButtonUp(0) && startPosition.y - Input.mousePosition.y > minSwipeDistance) {
			GetComponent<SkateScript>().DuckFromSwipe();
		}
	}
}
