/*
 * Drives a pooled collectible whose behaviour depends on EntityType. Awake caches the first
 * SkateScript, Player and GameManager it finds in the scene. OnSpawned and OnDespawned turn the
 * BoxCollider back on after a catch has switched it off. When the player's object enters the
 * trigger, a gem adds coins and is pushed away, and a power-up adds one coin, dissolves
 * coinGameObject and passes powerUpType to the player's PowerUps component. FixedUpdate spins gems
 * and power-ups and stops this object's audio until the game has started.
 */
using UnityEngine;

[AddComponentMenu("Welsalin/SpeedRun/Type Manager")]
public class entityTypes : MonoBehaviour {

	public enum TypeEntity{
		Gems,
		JumpPads,
		Cars,
		PowerUps,
		Container
	}

	public TypeEntity EntityType;

	public CurrentFirePower powerUpType;

	public bool canCarRandomChangeColor;
	public Material carMaterial;
	public GameObject coinGameObject;

	Player player;
	GameManager gameManager;




	public int catchScore;
	public int carSlot;

	public AudioClip catchSound;

	Transform myTransform;

	SkateScript skate;

	int rotateValue;


	void Awake(){
	
		skate=(SkateScript)FindObjectOfType(typeof(SkateScript));
		player=(Player)FindObjectOfType(typeof(Player));
		gameManager=(GameManager)FindObjectOfType(typeof(GameManager));

		// The default is this object, so DissolveThis is sent to the entity itself unless another
		// object is assigned.
		if(coinGameObject==null){
			coinGameObject=gameObject;
		}

		myTransform=transform;
	}



	void OnDespawned(){

		ShowCollider();
	}

	void OnSpawned(){
		ShowCollider();

		if(EntityType==entityTypes.TypeEntity.Gems){
			rigidbody.velocity=Vector3.zero;
			rigidbody.angularVelocity=Vector3.zero;
		}
	}


	void ShowCollider () {
		GetComponent<BoxCollider>().enabled = true;
	}

	void OnTriggerEnter ( Collider other )  {
	 
		if(EntityType==entityTypes.TypeEntity.Gems ){
	      // The player is recognised by object name, so any collider whose object has the player's
	      // name counts as a catch.
	      if (other.gameObject.name==player.transform.name ) {

	      		// With a CoinMultiplier of 2, one gem adds 10 coins.
	      		gameManager.addCoins(5*XPSettings.CoinMultiplier);
				if(catchSound!=null){
					if(player.GetComponent<AudioSource>()==null){						player.gameObject.AddComponent<AudioSource>();
					}
					player.GetComponent<AudioSource>().audio.PlayOneShot(catchSound);
				}

				// Gems are pushed away, not removed; the collider is off until the gem respawns.
				rigidbody.AddForce(Vector3.forward*500);
				GetComponent<BoxCollider>().enabled = false;
	      }
	    }

	    if (EntityType==entityTypes.TypeEntity.PowerUps && other.gameObject.name==player.transform.name ) {
	    	gameManager.addCoins(1);

				if(catchSound!=null){
					if(player.GetComponent<AudioSource>()==null){
						player.gameObject.AddComponent<AudioSource>();
					}
					player.GetComponent<AudioSource>().audio.PlayOneShot(catchSound);
				}

			coinGameObject.SendMessage("DissolveThis");

			player.GetComponent<PowerUps>().PowerUpCollected(powerUpType);



	    }
	 
	}

	void Rotator(){
		// This adds a unit upward torque on every physics step, so the spin builds up over time.
		rigidbody.AddTorque(Vector3.up);
	}
	
	void CarFixer(){
	}

	public void FixedUpdate(){

		if(audio && !GameManager.hasGameStarted){
			audio.Stop();
		}


		if(EntityType==entityTypes.TypeEntity.Gems || EntityType==entityTypes.TypeEntity.PowerUps){
			Rotator();
		}
	}

}
