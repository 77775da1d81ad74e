/*
 * Five seconds after BeginLife, despawns this object from the Shapes pool if the game has started.
 * It then clears the GameManager slot field, SlotMesh1 to SlotMesh4, that matches the meshSlot
 * field, so that slot reads as empty.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class DespawnObject : MonoBehaviour
{
		private GameManager gameManager;
		public MeshSlot meshSlot;
		public SpawnPool shapesPool;
		public bool hasTriggered=false;
	    
		void Start ()
		{
				shapesPool = PoolManager.Pools ["Shapes"];
				// The GameManager found here is the one whose slot fields are cleared after the
				// despawn.
				gameManager = 
						(GameManager)FindObjectOfType (typeof(GameManager));
		}

		public void BeginLife (MeshSlot meshSlot)
		{
				print ("gameName" + this.gameObject.name);
				StartCoroutine ("iDespawn");
		}
	
		IEnumerator iDespawn ()
		{
				yield return new WaitForSeconds (5);
			
				hasTriggered=false;
				if (shapesPool.IsSpawned (transform) && GameManager.hasGameStarted) {
			
						shapesPool.Despawn (transform);
						
						//Switch Case for which slot
						switch (meshSlot) {
						case MeshSlot.mesh1:
								gameManager.SlotMesh1 = null;
								break;
						case MeshSlot.mesh2:
								gameManager.SlotMesh2 = null;
								break;
						case MeshSlot.mesh3:
								gameManager.SlotMesh3 = null;
								break;
						case MeshSlot.mesh4:
								gameManager.SlotMesh4 = null;
								break;
					
						}
			
				}
		}
}
