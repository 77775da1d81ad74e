/*
 * Turns input into the Car's motor and steering fields each frame. With keys, steering resets to
 * zero each frame and is -45 or 45 while a side key is held. Motor ramps by one per second toward
 * ±1, and the fire key calls FireWeapon. With mobile controls, a press on the right half steers
 * right, the left half steers left, and release centres.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	public KeyCode keyFire = KeyCode.Space;
	public KeyCode keyAccelerate = KeyCode.W;
	public KeyCode keyBrake = KeyCode.S;
	public KeyCode keyLeft = KeyCode.A;
	public KeyCode keyRight = KeyCode.D;
	public bool autoAccelerate =false;
	
	private Car carScript;
	private FireWeapon fireController;

	public bool useMobileControls=true;

	void Start(){
		carScript		= GetComponent<Car>();
		fireController 	= GetComponent<FireWeapon>();

	}
	
	void Update () {

		if(!useMobileControls){
			carScript.steering= 0;
			
			if (Input.GetKey (keyAccelerate) && carScript.motor < 1){
				carScript.motor += 1 * Time.deltaTime;
			}
			
			if (Input.GetKey (keyBrake) && carScript.motor > -1){
				carScript.motor -= 1 * Time.deltaTime;
			}

			if(autoAccelerate)
				carScript.motor=1;
			
			if (Input.GetKey (keyLeft)){
				carScript.steering = -45f;
			}
			
			if (Input.GetKey (keyRight)){
				carScript.steering = 45f;
			}

			if (Input.GetKey (keyFire)){
				fireController.FireMainGun();
			}
		}else{//mobile
			
			if(Input.GetMouseButtonDown(0)){
				
				if(Input.mousePosition.x>Screen.width/2){
					
					carScript.steering = 45f;			
				}else{
					carScript.steering = -45f;
					
				}
				
			}else if(Input.GetMouseButtonUp(0)){
				
				carScript.steering = 0;
			}
		}
		
		if(autoAccelerate){
			carScript.motor=1;
		}
	}
}
