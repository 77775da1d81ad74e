/*
 * Runs one play session. Start freezes time, loads the saved high score, coins and coin
 * multiplier, and shows the tutorial or the start screen, unless quickStart begins play at once.
 * StartGame resumes time, shows the HUD, sets the static hasGameStarted that the despawners check,
 * and adds score from the player's forward velocity every scoreTime seconds. GameOver runs once:
 * it awards bonus coins, saves scores and steps through the game over screens. OnDisable writes
 * the high score and coins back to the database.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Welsalin/SpeedRun/Game Manager")]
public class GameManager : MonoBehaviour {
    public static bool noDeath = false;

	public Transform SlotPosition1;
	public Transform SlotPosition2;
	public Transform SlotPosition3;
	public Transform SlotPosition4;
	
	public Transform SlotMesh1; //MeshSlot.mesh1;
	public Transform SlotMesh2; //MeshSlot.mesh2;
	public Transform SlotMesh3; //MeshSlot.mesh3;
	public Transform SlotMesh4; //MeshSlot.mesh4;
	
	//**** GameScore Tracking ****
	public int playerCoins = 0;
	public int playerScore = 0;
	public int playerHighScore = 0;
	public int playerTotalCoins = 0;
	private bool isScoreBoosting = false;
	public int bonusCoins = 0;

	//**** GUI Elements ****
	public GUISkin HUDSkin;

	//**** Game Variables ****
	public static bool hasGameStarted = false;
	public bool quickStart = false;
	private bool gameOverCalled = false;
	private EchoEffectShit _echoShit;
	
	public bool isGameStarted(){
		return true;
	}

	private Player player;

	private static bool tutPlayed = false;

	private int sec;
	private int min;
	private int hour;
	private int timer;
	private string sSec;
	private string sMin;
	private string sHour;
	public bool paused;

	void Start () {
        // Time stays frozen until StartGame or UnPauseGame sets timeScale back to 1.
        Time.timeScale = 0;
		if (XPBannerAds.Instance)
			XPBannerAds.Instance.AdmobShowBannerAd(false);
		
		if (SIS.DBManager.GetInstance()) {
			playerHighScore = SIS.DBManager.GetPlayerData(XPSettings.VP_HIGH_SCORE).AsInt;
			playerTotalCoins = SIS.DBManager.GetFunds(XPSettings.VP_coins);
			XPSettings.CoinMultiplier = SIS.DBManager.GetPlayerData(XPSettings.VP_COINSMULTIPLIER_NAME).AsInt;
			// A stored multiplier of 0 is treated as 1.
			if(XPSettings.CoinMultiplier==0)XPSettings.CoinMultiplier=1;
		}
		
		//sFX
		_echoShit=GetComponent<EchoEffectShit>();
		
		// hasGameStarted is static and survives scene reloads, so it is reset here.
		hasGameStarted = false;
		player = (Player) FindObjectOfType(typeof(Player));
		
		if (quickStart) StartGame ();
		else{
			
			// tutPlayed is static, so the tutorial shows once per run of the app and not again
			// after ReloadGame.
			if(!tutPlayed){
				tutPlayed = true;
				UIManager.Instance.StartTutorial();
			}
			else{
		UIManager.Instance.ShowStart();
			}
		}
	}
	
	public void StartGame(){
		StartCoroutine(iStartGame());
	}

	IEnumerator iStartGame(){
		Time.timeScale = 1;
		
		UIManager.Instance.ResetScore();		
		UIManager.Instance.ShowHud();	
		UIManager.Instance.SetHighScore();
		// Scoring and despawning wait 0.1 seconds after the HUD appears, since both depend on
		// hasGameStarted.
		yield return new WaitForSeconds (.1f);
		hasGameStarted = true;
		
		StartCoroutine("DoDistanceAsScore");

		AudioController.Play ("Skate");	
		AudioController.Play ("Theme");	
	}
	
	public void ReloadGame(){
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void MainMenu(){
		Time.timeScale = 1;
		Application.LoadLevel(XPSettings.SceneMainMenuPaid);
	}
	
	public void GetHighscore(){
		playerHighScore = PlayerPrefs.GetInt("HighScore");
		
	}
	
	public void setHighscore(int score){
		GetHighscore();
		
		// Only a higher score is written, but total coins are added to and saved on every call.
		if (playerHighScore < score) {
			PlayerPrefs.SetInt ("HighScore", score);			
		}


		playerTotalCoins = playerTotalCoins + playerCoins;
		PlayerPrefs.SetInt("TotalCoins", playerTotalCoins);

	}
	
	public void PauseGame(){
		Time.timeScale = 0;
		UIManager.Instance.ShowPause();
	}
	
	public void UnPauseGame(){
		Time.timeScale = 1;
		UIManager.Instance.ShowHud();
	}
	
	IEnumerator iGameOver(){
		print("Game over");
		_echoShit.RetroOn();
		
		//After score calculated.
		if(XPSettings.CoinMultiplier == 1){
			// The bonus is 1% of the score, or 2% with any other multiplier, rounded up: 250
			// points gives 3 or 5 coins.
			bonusCoins = Mathf.CeilToInt(playerScore*0.01f);
		}else{
			bonusCoins = Mathf.CeilToInt(playerScore*0.02f);
		}
		addCoins(bonusCoins);
		
		//Score Calculation Time
		setHighscore (playerScore);
		GetHighscore ();
		

		hasGameStarted = false;
		if (XPBannerAds.Instance)
			XPBannerAds.Instance.AdmobShowBannerAd(true);		
		
		//Wait a few seconds and play game over
		yield return new WaitForSeconds (3);
		
		UIManager.Instance.ShowGameOver();
		
		yield return new WaitForSeconds (3);
		
		//Show Ads
		if(Random.Range(0,4) == 1){
			if(SIS.DBManager.GetInstance()){
				if(!SIS.DBManager.isPurchased("no_ads"))
				ADCAdManager.ShowVideoAdByZoneKey("Ad Zone #1.", false, false);
			}
		}

		yield return new WaitForSeconds (2);
		
		UIManager.Instance.ShowGameOverButtons(true);
		
		Time.timeScale = 0.000001f;// Slowly pause time to release time management
	}
	
	public void GameOver () {
		// gameOverCalled is never reset in this class, so later GameOver calls are ignored until
		// the scene reloads.
		if(!gameOverCalled){
		gameOverCalled=true;
		StartCoroutine("iGameOver");
		AudioController.Play("DeadSound");
		AudioController.Stop("Skate");
		AudioController.Stop("Theme");
		}
	}


	public void addScore(int score){
		playerScore = playerScore + score;
		UIManager.Instance.UpdateScore(playerScore);
	}
	
	void OnDisable () {
		
		if (SIS.DBManager.GetInstance()) {
			Debug.Log("Saving GameManger coins, score");
			SIS.DBManager.SetPlayerData(XPSettings.VP_HIGH_SCORE, new SimpleJSON.JSONData(playerHighScore));
			SIS.DBManager.IncreaseFunds(XPSettings.VP_coins, playerCoins);
		}
	}

	
	public void addCoins(int coins){
		playerCoins = playerCoins + coins;
		UIManager.Instance.UpdateCoins(playerCoins);
	}
	
	public float scoreTime=0.3f;
	private float defaultScoreTime=0.3f;
	public int playerSpeedRatio = 16;
	
	IEnumerator DoDistanceAsScore(){
		while (true) {
			if(hasGameStarted){
				float fVel = player.GetComponent<SkateScript>().forwardVelocity;
			// Each tick adds ten times the forward velocity, rounded up, so 2.35 gives 24 points.
			int _score = Mathf.CeilToInt(10*fVel);
			addScore(_score);
			}
		yield return new WaitForSeconds(scoreTime);
		}
	}
	

	
	public void BoostScore(){
		
	}
	

}
