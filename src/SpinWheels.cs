/*
 * Rotates a wheel every frame about the chosen axis, using a counter that grows three degrees per
 * frame and wraps at 360. The y angle is pinned to offestTireAngle, which points the tyre.
 */
using UnityEngine;

public class SpinWheels : MonoBehaviour {
	
	private Transform myTansform;
	
	public SpinDirection spinDirection;
	public SpinAxis spinAxis;
	public int spinSpeed = 100;
	public float offestTireAngle=180f;
	
	public Car carScript;
	
	private float spinDir = -1;
	private float startY;
	private int rotateValue;
	
	void Start(){
		myTansform=transform;
		startY				= myTansform.rotation.y;
		if (spinDirection==SpinDirection.forwards)
			spinDir=1;
	}
	
	void Update () {
		
		rotateValue+=3;
		
		//wrap around at 360 degrees
		if(rotateValue==360){
			// The step is 3 and 360 divides evenly by 3, so the equality test always hits the wrap
			// point.
			rotateValue=0;
		}
		
		// add a offset to force point the tire in the right direction
		if(spinAxis==SpinAxis.x){
			
			myTansform.localRotation=Quaternion.Euler(myTansform.localRotation.x-rotateValue*spinDir, offestTireAngle, myTansform.localRotation.z);			
		}else if(spinAxis==SpinAxis.y){
				
			myTansform.localRotation=Quaternion.Euler(myTansform.localRotation.x, offestTireAngle, myTansform.localRotation.z);
									
		}else if(spinAxis==SpinAxis.z){
			
			// On the z axis the direction enum picks the sign; on x, spinDir does, being 1 for
			// forwards and -1 otherwise.
			if(spinDirection == SpinDirection.forwards)
			myTansform.localRotation=Quaternion.Euler(myTansform.localRotation.x, offestTireAngle, myTansform.localRotation.z+rotateValue);
			else 
			myTansform.localRotation=Quaternion.Euler(myTansform.localRotation.x, offestTireAngle, myTansform.localRotation.z-rotateValue);
		}

	}
	
	
}
