using UnityEngine;

public class RoadGenerator : MonoBehaviour {

	// Road pieces in play; Despawn counts one down for each piece it takes out.
	public static int counter;
}
