	using UnityEngine;
	
	public class FireWeapon : MonoBehaviour {
		
		public GameObject Turrent; //our turrent for the gun
		public GameObject bullet; //the bullet rho ;)
		
		
		// Use this for initialization
		void Start () {
			
		}
		
		public void FireMainGun(){
			
			
			// Create a clone of the bullet at the turrent's position and rotation
			GameObject bulletClone = (GameObject)Instantiate(bullet, Turrent.transform.position, Turrent.transform.rotation);
			
			// Push the cloned bullet forward so it flies
			bulletClone.rigidbody.AddForce(Turrent.transform.forward * 5000);
		}
	}
