/*
 * Kills the player on entering this trigger unless the player is in the matching state: ducking
 * for a duck trigger, jumping for a jump trigger. PowerUps.cannotDie skips the check.
 */
using UnityEngine;

public class DuckJumpTrigger : MonoBehaviour {

public enum TheType{duck, jump};
public TheType theType;
	
	
	void Start () {
	
	}

	
	void OnTriggerEnter(Collider other){
		
		if(other.name == "Player"){
			if(PowerUps.cannotDie)return;
			
			//if Ducked wrong
			if(theType==TheType.duck){
			if(!other.GetComponent<SkateScript>().isDucking)other.GetComponent<SkateScript>().StartDeath();
			}
			
			//if jumped and hit low obstacle
			else if (theType==TheType.jump)
			{
				if(!other.GetComponent<SkateScript>().isJumping)other.GetComponent<SkateScript>().StartDeath();
			}
			
			
		}
		
	}
}
