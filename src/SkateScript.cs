/*
 * Drives a skateboarding player each frame from keyboard axes, a single screen touch and, on
 * mobile while grounded, accelerometer tilt. Update ramps forward speed between the XPSettings
 * minimum and maximum, turns the player by yaw inside lateral bounds, applies gravity and moves
 * the CharacterController. Flags shared with coroutines gate jumping, ducking and scoring. Hitting
 * a "Death"-tagged collider calls Die and then GameManager.GameOver unless GameManager.noDeath is
 * set. Trigger tags award coins through GameManager, with a one-second scoring cooldown.
 */
using System.Collections;
using UnityEngine;
using KGFUtils;

public class SkateScript : MonoBehaviour {
	public Transform Skateboard, PlayerHolder;
	public float speed = 6f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	public float slowdownSpeed = 0.05f;
	public float brakeSpeed = 0.005f;
	public float duckSkateboardOffset =  0.25f;
	public bool isDucking;
	public bool isJumping;
	
	Animator animator;
	
	CharacterController controller;
	Vector3 moveDirection = Vector3.zero;

	public float forwardVelocity;
	
	
	GameManager gameManager;
	
	Vector3 sbStartPos;
	Quaternion startRot;
	bool canJump = true;

	PlayerParticles playerParticles;
	
	float steerY;
	
	public bool isDead;

	public Swipe theSwipe;

	public bool canScore = true;

	public bool isMobile = true;
	
	private PowerUps powerUps;

	ScoreType scoreType;
	
	private enum ScoreType{coins,car}

	bool isJumpButtonDown, isFasterButtonDown, isBrakeButtonDown;

	public GameObject  handleBars;

	float lastY;

	/// <summary>
	/// PowerUps must be on this same object, because Update reads powerUps.isInSlowDown whenever
	/// the player is grounded and steering.
	/// </summary>
	void Awake(){
		gameManager = (GameManager)FindObjectOfType(typeof(GameManager));
		
		powerUps = GetComponent<PowerUps>();

	}

	// Use this for initialization
	void Start () {
		Input.multiTouchEnabled = true;
		animator = GetComponent<Animator>();
		
		controller = GetComponent<CharacterController>();	
		
		playerParticles = GetComponent<PlayerParticles>();
		
		// The inspector value of speed is replaced here, and forward speed starts at the minimum
		// so the ramp in Update begins there.
		speed = XPSettings.PlayerNormalSpeed;
		
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			isMobile = true;
		}
		forwardVelocity = XPSettings.PlayerMinSpeed;
	}

	/// <summary>
	/// Each flag stays set until its matching Up call. Update clears only the fast and brake flags
	/// at the start of every frame, so jump stays active for as long as it is held.
	/// </summary>
	public void JumpButtonDown(){isJumpButtonDown = true;}
	public void JumpButtonUp(){isJumpButtonDown = false;}

	public void FastButtonDown(){isFasterButtonDown = true;}
	public void FastButtonUp(){isFasterButtonDown = false;}

	public void BrakeButtonDown(){isBrakeButtonDown = true;}
	public void BrakeButtonUp(){isBrakeButtonDown = false;}

	float smoothSteer;
	/// <summary>
	/// smoothSteer follows the input at a rate of ten per second. The bar roll then eases 10% per
	/// frame toward -smoothSteer times 40 on mobile or times 10 otherwise. For example, a settled
	/// mobile tilt of 0.3 gives a roll of -12 degrees. The resulting angles also overwrite this
	/// object's rotation after Update's yaw step.
	/// </summary>
	void MoveBars(float steer){								
		smoothSteer = Mathf.LerpAngle(smoothSteer, steer, Time.deltaTime * 10);		
		
		Vector3 barAngles = handleBars.transform.eulerAngles;
		if(isMobile){
			barAngles.z = Mathf.LerpAngle(barAngles.z,-smoothSteer * 40, 0.1f);
		} else {
			barAngles.z = Mathf.LerpAngle(barAngles.z,-smoothSteer * 10, 0.1f);
		}
			
		handleBars.transform.eulerAngles = barAngles;
		transform.eulerAngles = barAngles;
	}

	// Update is called once per frame
	void Update () {
		//do not update movement if pause menu is visiable
		if(Time.timeScale == 0){
			return;
		}
		
		// Clearing and then re-reading each frame makes a held touch act as a held button. Only
		// exactly one touch counts, and a touch exactly at mid-screen sets neither flag.
		FastButtonUp();
		BrakeButtonUp();
		
		if(Input.touchCount == 1){
			Touch touch = Input.touches[0];
			
			if(touch.position.x < Screen.width / 2) {
				BrakeButtonDown();
			} else if(touch.position.x > Screen.width / 2) {
				FastButtonDown();				
			}
		}
		
		float moveX = Input.GetAxisRaw("Horizontal");
		
		if(!isDead){		
			if (controller.isGrounded){			

				if(isMobile){
					moveX = Input.acceleration.x;
					moveX = Mathf.Clamp(moveX, -0.3f,0.3f);
				}

				// Speed rises and falls at PlayerSpeedTorque per second. With no input it decays
				// by one per second toward the minimum. The limit is checked before each step, so
				// speed can pass a bound by up to one frame's step.
				if(Input.GetAxisRaw("Vertical") > 0 || isFasterButtonDown){
					if(forwardVelocity < XPSettings.PlayerMaxSpeed){
						forwardVelocity += Time.deltaTime * XPSettings.PlayerSpeedTorque;	
					}										
				} else if(Input.GetAxisRaw("Vertical") < 0 || isBrakeButtonDown){
					if(forwardVelocity > XPSettings.PlayerMinSpeed){
						forwardVelocity -= Time.deltaTime * XPSettings.PlayerSpeedTorque;
					}														
				} else if(forwardVelocity > XPSettings.PlayerMinSpeed){					
					forwardVelocity -= Time.deltaTime;
				}
			
			
				// The move vector is rebuilt only while grounded. In the air the previous vector
				// is kept and gravity keeps accumulating on it.
				moveDirection = new Vector3(0.0f, 0.0f,forwardVelocity);
				moveDirection = transform.TransformDirection(moveDirection);
				if(isJumpButtonDown && canJump){
					moveDirection.y = jumpSpeed;
					StartCoroutine("JumpCoolDown");
				}
			steerY += moveX;
			// When the player is turned more than one degree and has passed the lateral limit on
			// either side, yaw is reset to zero and x is snapped to ±0.89 to keep the player
			// inside the lane.
			if(controller.transform.localEulerAngles.y < 359 && controller.transform.localEulerAngles.y > 1){
				if(controller.transform.localPosition.x < -XPSettings.xLockPosOfPlayer){
					controller.transform.eulerAngles = new Vector3(	controller.transform.rotation.x,0,controller.transform.rotation.z);
					controller.transform.position = new Vector3(-0.89f,controller.transform.position.y,controller.transform.position.z);
				} else {
					if(controller.transform.localEulerAngles.y > 1 && controller.transform.localEulerAngles.y < 359  && controller.transform.localPosition.x > XPSettings.xLockPosOfPlayer){
						controller.transform.eulerAngles = new Vector3(	controller.transform.rotation.x,0,controller.transform.rotation.z);
					controller.transform.position = new Vector3(0.89f,controller.transform.position.y,controller.transform.position.z);
					} else {
						// Tilt below 0.1 is used as the raw yaw. Larger tilt is scaled by 15
						// during slowdown, or otherwise by PlayerSideSpeed; a side speed of 50
						// turns 0.3 into 15 degrees. The yaw then eases toward that target at
						// seven times deltaTime.
						float targetYaw = moveX;
						
						if(Mathf.Abs(moveX) > 0.1f){
							if (powerUps.isInSlowDown) {
								targetYaw = moveX * 15;
							} else {
								targetYaw = moveX * XPSettings.PlayerSideSpeed;
							}
							
						}
						controller.transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(controller.transform.eulerAngles.y, targetYaw, Time.deltaTime * 7),0);
					}
				}
			} else {
					// A heading within one degree of straight skips the bounds check and steers
					// directly.
					float targetYaw = moveX;
						
						if(Mathf.Abs(moveX) > 0.1f){
							if (powerUps.isInSlowDown) {
								targetYaw = moveX * 15;
							} else {
								targetYaw = moveX * XPSettings.PlayerSideSpeed;
							}							
						}
						controller.transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(controller.transform.eulerAngles.y, targetYaw, Time.deltaTime * 7),0);
				
				
			}
			}

			// Gravity is subtracted even while grounded, so the controller keeps pressing into the
			// ground.
			moveDirection.y -= gravity * Time.deltaTime;			
			// This scales sideways drift. While airborne the vector persists, so the scaling
			// compounds on every frame.
			if(moveDirection.y < 1) {
				if(isMobile){
					moveDirection.x *= XPSettings.SkateBoardSideSpeedMobile;
				} else {
					moveDirection.x *= XPSettings.SkateBoardSideSpeedMac;
				}
			}
			controller.Move(moveDirection * Time.deltaTime);
			
			lastY = controller.transform.rotation.y;
		} 
		
		MoveBars(moveX);
	}

	/// <summary>
	/// Ducking lasts 1.5 seconds. The Brake animator flag set here is not cleared by this
	/// coroutine.
	/// </summary>
	public void DuckFromSwipe(){
		StartCoroutine("CreateDuck");
	}


	IEnumerator CreateDuck(){
		animator.SetBool("Brake", true);
		isDucking = true;
		yield return new WaitForSeconds(1.5f);
		isDucking = false;
	}

	public void Die(){
		// This guard makes repeated deaths from several hits run only once.
		if(isDead) {
			return;
		}
		isDead = true;		
		animator.SetBool("IsDead", true);
		StartCoroutine("DieBoard");	
		
		Camera.main.SendMessage("Die", SendMessageOptions.DontRequireReceiver);	
		// The body floats up 0.5 and back 0.2 over two seconds.
		iTween.MoveAdd(this.gameObject,iTween.Hash("y",0.5f,"z",-0.2f,"time",2f));
	}

	IEnumerator DieBoard() {						
		yield break;		
	}

	/// <summary>
	/// Jumping stays blocked for 0.8 seconds in total: the animation flag is held for 0.7 seconds
	/// and landing effects play before the last 0.1. Skate audio resumes only if the game has
	/// started.
	/// </summary>
	IEnumerator JumpCoolDown(){		
		AudioController.Play("Ollie");
		AudioController.Stop("Skate");		
		isJumping = true;				
		animator.SetBool("Jumping",true);
		
		canJump = false;
		
		yield return new WaitForSeconds(0.7f);
		animator.SetBool("Jumping",false);
		playerParticles.PlayRing();
		AudioController.Play("OllieLand");
		yield return new WaitForSeconds(0.1f);
		if(GameManager.hasGameStarted){
			AudioController.Play("Skate");		
		}		
		canJump = true;
		isJumping = false;
	}
	
	public void StartDeath(){
		Die();
		gameManager.GameOver();
	}

	void OnControllerColliderHit(ControllerColliderHit hit) {	
		if(GameManager.noDeath){
			return;
		}
		// The collision sound plays before the death sequence starts.
		if (hit.gameObject.CompareTag("Death")){
			audio.Play();
			StartDeath();
		}
	}	
	
	void LateUpdate(){
	}
	
	
	void OnTriggerEnter(Collider other) {	
		
		// One scoring event starts ScoreCoolDown, which sets canScore to false before its first
		// yield, so further triggers are ignored for the delay.
		if(canScore){
			if(other.CompareTag("HasJumped")){
				if(isJumping){
					// Passing a car's jump trigger scores only while the jump coroutine is active.
					DoPlayerScore(ScoreType.car, other.gameObject.transform,2,"Car jump - ");
				}
			}		

			if(other.CompareTag("ClosePass")){
				print(other.tag);
				DoPlayerScore(ScoreType.car, other.gameObject.transform,1,"Close pass - ");
			}
		}			
	}

	//Show info above head in unity gui and pass coins to the gamemanager
	void DoPlayerScore(ScoreType s, Transform target, int coins, string message){				
		float delay = 1.0f;		

		if(s == ScoreType.car){
			AudioController.Play("CarJump");
			// Multiplication runs before concatenation. With two coins and a multiplier of 5, the
			// message reads "Car jump - 10 coins!" and 10 coins are added.
			UIManager.Instance.ShowInfoAboveHead(message + coins * XPSettings.CoinMultiplier + " coins!");
			StartCoroutine("ScoreCoolDown", delay);
			gameManager.addCoins(coins * XPSettings.CoinMultiplier);
		}			
	}

	IEnumerator ScoreCoolDown(float delay){
		canScore = false;
		yield return new WaitForSeconds(delay);
		canScore = true;
	}
}
