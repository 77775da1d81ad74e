/*
 * Returns objects to a named spawn pool, but only once the game has started. When a collider
 * tagged HasJumped enters the trigger, that collider's parent is despawned after despawnTime
 * seconds. hasTriggered blocks repeat triggers until then. DespawnNow and DespawnNowWithDissolve
 * despawn this object's parent at once.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class CarDespawner : MonoBehaviour {

	public ParentSpawner parentSpawner;
	public string pool="Shapes";
	
	public SpawnPool shapesPool;
	public float despawnTime=1.0f;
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
		
		if (other.CompareTag("HasJumped") && hasTriggered==false) {
			hasTriggered=true;	
			// The coroutine is started by name with the parent transform as its argument, so it
			// can also be stopped by that name.
			StartCoroutine("iDespawn", other.gameObject.transform.parent.transform);
		}
	}
	
	IEnumerator iDespawn (Transform t) {
		yield return new WaitForSeconds (despawnTime);
		hasTriggered=false;			
		if (shapesPool.IsSpawned (t) && GameManager.hasGameStarted) {
			shapesPool.Despawn (t);			
		} else {
			Debug.Log ("Warning - not despawned" + transform.parent.transform + " as object needs to be held in a parent");
		}
		
	}
}
