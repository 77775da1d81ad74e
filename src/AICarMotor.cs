/*
 * Moves the car's rigidbody along its forward axis each physics step while the game runs and
 * driving is allowed.
 */
using UnityEngine;

[AddComponentMenu("Welsalin/SpeedRun/AI Car Mover")]

public class AICarMotor : MonoBehaviour {

	public bool canDrive = true;

	private float MoveSpeed = 3.0f;

	Vector3 speed = new Vector3(0, 0, 2);


	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        // Each step adds forward times deltaTime, so the car moves one unit per second.
        if (GameManager.hasGameStarted && canDrive)
	    	rigidbody.MovePosition(rigidbody.position +
            transform.forward * Time.deltaTime
            );
	    
		else
			if(audio.isPlaying )
				audio.Stop();
	}
}
