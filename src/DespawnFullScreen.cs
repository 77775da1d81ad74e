/*
 * When BeginLife is called, logs the object's name and despawns the object from the Shapes pool
 * five seconds later, if it is still spawned and the game has started.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class DespawnFullScreen : MonoBehaviour
{
		public SpawnPool shapesPool;
	    
		void Start ()
		{
				shapesPool = PoolManager.Pools ["Shapes"];
		}

		public void BeginLife (MeshSlot meshSlot)
		{
				print ("gameName" + this.gameObject.name);
				StartCoroutine ("iDespawn");
		}
	
		IEnumerator iDespawn ()
		{
				yield return new WaitForSeconds (5);
				if (shapesPool.IsSpawned (transform) && GameManager.hasGameStarted) {
			
						shapesPool.Despawn (transform);
			
				}
		}
}
