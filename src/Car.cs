/*
 * Drives a rigidbody car from motor and steering values that other components write into it. Awake
 * adds three audio sources and lowers the centre of mass, and Start finds the Car_Body child and
 * schedules AnimateSteering every 0.1 seconds. Each physics step, FixedUpdate records the squared
 * speed and calls DriveMaf. DriveMaf applies thrust, sets drag from spin, toggles skid effects,
 * adds steering torque and sets motor pitch.
 */
using UnityEngine;

public class Car : MonoBehaviour {

	public GameObject CarMesh;

	//wheels
	public Transform[] allWheels;
	public Transform[] FrontWheelsAxel;
	
	//container for car state
	public PlayerCarState carState;

	public float wheelRotateSpeed;
	public bool isSkidding;
	public ParticleEmitter SkidMarkLeft;
	public ParticleEmitter SkidMarkRight;

	public AudioClip motorSound;
	public AudioClip skidSound;
	public AudioClip crashSound;
	
	public AudioSource motorAudio;
	public AudioSource skidAudio;
	public AudioSource crashAudio;
	
	private Transform myTransform;
	private Rigidbody rigidBody;
	
	private float turn;
	public float steering;
	public float motor;
	
	// LOW SPEED
	public float turnTorque=8f;
	public float escapeTurnTorque=20f;
	
	//wheels
	public int baseWheelSpeed=100;
	public bool animatedWheelDirForward=true;
	private int spinDirectionOfWheel;

	//pivot settings
	public float maxAngularVelocity=1f;
	public float frictionOnCorners=0.35f;
	public float angularVelCauseSkidMark=2f;
	
	//speed
	public float driveForce=20f;
	public float carSpeed=1f;	
	private float drift=1f;
	
	private float carSteerSpeed=5f;
	private float frontTyresMaxSteer=50f;

	//called when the game object is inited
	void Awake(){
		
		//wheels
		if(animatedWheelDirForward){
			spinDirectionOfWheel=-1;
			
		}else{
			
			spinDirectionOfWheel=1;
		}
		
		motorAudio = gameObject.AddComponent<AudioSource>();
		motorAudio.loop 		= true;
		motorAudio.playOnAwake	= true;
		motorAudio.clip			= motorSound;
		motorAudio.Play();
		
		skidAudio = gameObject.AddComponent<AudioSource>();
		skidAudio.loop			= false;
		skidAudio.playOnAwake	= false;
		skidAudio.clip			= skidSound;
		skidAudio.volume		= 1;
		
		crashAudio = gameObject.AddComponent<AudioSource>();
		crashAudio.loop			= false;
		crashAudio.playOnAwake	= false;
		crashAudio.clip			= crashSound;
		// Crash volume starts at 0, so the first collision only raises it to 1 and later
		// collisions play the clip.
		crashAudio.volume		= 0;
		
		rigidBody = gameObject.rigidbody;
		myTransform = gameObject.transform;

		// Moves the centre of mass one unit down in local space, which makes the body harder to
		// tip over.
		rigidBody.centerOfMass=new Vector3(0, -1.0f, 0);
	}
		
	//starts called
	void Start () {
		
		//find the car body
		foreach(Transform wheel in transform){
			
			if(wheel.name=="Car_Body"){
				CarMesh=wheel.gameObject;
			}
		}
		
		//loop
		InvokeRepeating("AnimateSteering", 0.1f, 0.1f);
	}
	
	void FixedUpdate () {
		// carSpeed is the squared speed, so 2 units per second gives 4; the carSpeed<1 test below
		// therefore means under 1 unit per second.
		carSpeed=rigidBody.velocity.sqrMagnitude;

		gameObject.rigidbody.AddForce(Vector3.forward * 5);
		DriveMaf();
	}

	void DriveMaf () {
		
		//main drive forces
		rigidBody.AddRelativeForce(Vector3.forward * driveForce * motor*Time.deltaTime);	

		//drag
		float drag						= rigidBody.angularVelocity.magnitude;
				
		//drag skids
		CheckIfSkidding(drag);

		// Past 1 rad/s of spin, both drags scale with it: at 3 rad/s and frictionOnCorners 0.35
		// they become 1.05.
		if(drag>1){

			rigidBody.drag						= drag * frictionOnCorners;
			rigidBody.angularDrag				= drag * frictionOnCorners;		
		}else{

			rigidBody.drag						=0.7f;			
			rigidBody.angularDrag				=2f;
		}

		//main torque forces
		if(motor!=0){
			
			//low speed change
			if(carSpeed<1){
				// Near standstill, the larger escapeTurnTorque lets the car turn in place.
				rigidBody.AddRelativeTorque(Vector3.up * escapeTurnTorque * steering * Time.deltaTime);	
			}

			// With the default maxAngularVelocity of 1, steering torque stops once spin reaches 1
			// rad/s, since the squared value is compared.
			if(rigidBody.angularVelocity.sqrMagnitude<maxAngularVelocity){
				rigidBody.AddRelativeTorque(Vector3.up * turnTorque * steering * Time.deltaTime);	
			}
			
		}
		
		wheelRotateSpeed=(wheelRotateSpeed+Time.deltaTime*carSpeed*baseWheelSpeed*motor)%360;
		
		//changing throttles for idle
		float motorConvert = Mathf.Abs(motor*1.5f);

		// Pitch follows the size of the throttle: motor ±1 gives 1.5 and zero gives 0.
		motorAudio.audio.pitch=(motorConvert);	
	}
	
	void CheckIfSkidding(float drag){

		if(SkidMarkLeft){
			if(drag>angularVelCauseSkidMark){

				SkidMarkLeft.emit 	= true;
				SkidMarkRight.emit 	= true;

				if(!skidAudio.isPlaying)
					skidAudio.Play();
				
			}else{
				
				skidAudio.Stop();
				SkidMarkLeft.emit 	= false;
				SkidMarkRight.emit 	= false;
			}
		}
	}
	
	void AnimateSteering(){
		
		//front wheels return
		for (int i = 0; i < FrontWheelsAxel.Length; i++){
			
			// Front wheel yaw is body yaw plus 0.4 times steering, so 45 gives 18 degrees; in
			// reverse the sign flips.
			float newRotation 					=transform.eulerAngles.y+steering*0.4f;	
			if(motor<0){
			newRotation = transform.eulerAngles.y-steering*0.4f;
			}
			FrontWheelsAxel[i].eulerAngles = new Vector3(FrontWheelsAxel[i].eulerAngles.x, newRotation, FrontWheelsAxel[i].eulerAngles.z);
		}

	}
	
	void OnCollisionEnter(Collision collision) {
		
		if(crashAudio.volume==0){
			crashAudio.volume = 1;
			return;	
		}
		
		if(!crashAudio.isPlaying){crashAudio.Play();}
	}
}
