/*
 * Three seconds after the Player object enters its trigger, despawns this object's parent, or else
 * the object itself, from a spawn pool while the game runs. hasTriggered allows one pending
 * despawn at a time and is cleared by the coroutine and the immediate methods. For mesh1 it also
 * lowers RoadGenerator.counter.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Despawn : MonoBehaviour {

	public ParentSpawner parentSpawner;
	public string pool="Shapes";
	
	public SpawnPool shapesPool;
	private float despawnTime=3.0f;
	public bool hasTriggered=false;
	
	
	void Start () {
		shapesPool=PoolManager.Pools[pool];
	}
	
	public void DespawnNow(){
		hasTriggered=false;
		if(shapesPool.IsSpawned(transform.parent.transform) && GameManager.hasGameStarted){
			shapesPool.Despawn(transform.parent.transform);
		}
	}
	
	public void DespawnNowWithDissolve(){
		hasTriggered=false;
		if(shapesPool.IsSpawned(transform.parent.transform) && GameManager.hasGameStarted){
			shapesPool.Despawn(transform.parent.transform);
		}
	}
	
	void OnTriggerEnter(Collider other){
		if (!GameManager.hasGameStarted) return; //disable for demo;
		
		if (other.gameObject.name == "Player" && hasTriggered==false) {
			hasTriggered=true;	
			StartCoroutine("iDespawn");
		}
	}
	
	IEnumerator iDespawn () {
		yield return new WaitForSeconds (despawnTime);
		hasTriggered=false;
		
		// The parent is tried first; if it is not pooled, the object itself is tried.
		if (shapesPool.IsSpawned (transform.parent.transform) && GameManager.hasGameStarted) {
			shapesPool.Despawn (transform.parent.transform);			
		} else if(shapesPool.IsSpawned (transform) && GameManager.hasGameStarted) {//for the car we do it this way
			shapesPool.Despawn (transform);	
		} else{
				Debug.Log ("Warning - not despawned" + transform.parent.transform + " as object needs to be held in a parent");
		}
		
		// The counter drops for mesh1 whether or not a despawn happened above.
		switch (parentSpawner) {
		case (ParentSpawner.mesh1):			
				RoadGenerator.counter--;
				break;
		}
		
	}
}
