/*
 * Each time the object is enabled, starts a loop that checks once a second whether the object lies
 * behind the Player along z. If so, and the game has started, it despawns the object from the pool
 * named by spawnPoolName.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class DespawnNormal : MonoBehaviour
{
		public SpawnPool shapesPool;
		public string spawnPoolName;
	    public GameObject player;
		private static bool started=false;
		
		void Awake ()
		{
		    player = GameObject.Find("Player");
		}
		
		void Start ()
		{
				shapesPool = PoolManager.Pools [spawnPoolName];
		}
		
		void OnEnable()
		{
		    StartCoroutine("iDespawn");
		}
		
		IEnumerator iDespawn ()
		{
		    while(true)
		    {
				yield return new WaitForSeconds (1);
				print(gameObject.name + " is : "+(transform.position.z - player.transform.position.z));
				if (shapesPool.IsSpawned (transform) && GameManager.hasGameStarted)
			    {
	                // A negative difference means the object is behind the player; for example, 95
	                // minus 100 gives -5.
	                if(transform.position.z - player.transform.position.z < 0)
	                {
						shapesPool.Despawn (transform);
				    }
	            }
	        }
		}
}
