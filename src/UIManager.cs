/*
 * Drives the game's NGUI panels and labels by fading the HUD, pause, start and game-over panels
 * with TweenAlpha, writing distance and coin text, and running a floating info message. Awake
 * publishes this object through the static Instance and finds the GameManager. Callers such as
 * Tutorial must therefore reach it only after Awake has run. The game-over, high-score and
 * tutorial-end paths read their numbers from, or call into, that GameManager.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {

	/// <summary>
	/// This is set in Awake, so if several UIManagers exist, the last one to wake is the one other
	/// scripts reach.
	/// </summary>
	public static UIManager Instance;
	
	public GameObject hudPanel;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject gameStartPanel;
	public GameObject tutorialStartPanel;
	
	public GameObject gameOverButtons;
	
	public UILabel coinsLabel;
	public UILabel scoreLabel;
	public UILabel scoreBestLabel;
	
	public UILabel scoreLabelGameOver;
	public UILabel scoreBestLabelGameOver;
	public UILabel coinsLabelGameOver;
	public UILabel coinsTotalLabellGameOver;

	public GameObject infoTextPanel;
	public GameObject infoText;
	
	
	private GameManager gameManager;
	void Awake () {
		Instance = this;
		// This is null when no GameManager is in the scene, and ShowGameOver, SetHighScore and
		// EndTutorial all depend on it.
		gameManager = (GameManager)FindObjectOfType(typeof(GameManager));
	}

	// Use this for initialization
	void Start () {

	}
	
	public void ResetScore (){
	
		scoreLabel.text = "DISTANCE : 0";
	
	}
	
	public void ShowPause () {
	
		
		TweenAlpha.Begin (hudPanel, 0.3f, 0);
		TweenAlpha.Begin (pausePanel, 0.3f, 1);
		
	
	}


	public void ShowStart () {
	

		TweenAlpha.Begin (gameStartPanel, 0.3f, 1);
		
	
	}
	
	
	public void ShowHud () {

		TweenAlpha.Begin (hudPanel, 0.3f, 1);
		TweenAlpha.Begin (pausePanel, 0.3f, 0);
		TweenAlpha.Begin (gameStartPanel, 0.3f, 0);
		TweenAlpha.Begin (gameOverPanel, 0.3f, 0);
		// The game-over buttons are hidden here as well, so they do not linger once play resumes.
		ShowGameOverButtons (false);
		
	}
	
	public void ShowGameOver(){

		gameOverPanel.SetActive (true);
		hudPanel.SetActive (false);
		
		TweenAlpha.Begin (gameOverPanel, 0.3f, 1);
		TweenAlpha.Begin (hudPanel, 0.3f, 1);
		TweenAlpha.Begin (pausePanel, 0.3f, 0);
		scoreLabelGameOver.text = "DISTANCE : " + gameManager.playerScore.ToString();
		scoreBestLabelGameOver.text = "BEST DISTANCE : " + gameManager.playerHighScore.ToString();

		coinsLabelGameOver.text = "BONUS COINS FOR DISTANCE: " + gameManager.bonusCoins.ToString();
		coinsTotalLabellGameOver.text = "TOTAL COINS : " + gameManager.playerCoins.ToString();

	}
	
	public void ShowGameOverButtons(bool show){
	
		NGUITools.SetActive(gameOverButtons, show);
	
	}
	
	public void StartTutorial(){
	
		NGUITools.SetActive(tutorialStartPanel, true);
	}
	
	public void EndTutorial(){
	
		NGUITools.SetActive(tutorialStartPanel, false);
		// The tutorial panel is hidden first, and then the game is started through the
		// GameManager.
		gameManager.StartGame();
	
	}
	
	
	
	
	public void ShowInfoAboveHead (string text) {
		
		// Starting by name lets the coroutine be stopped by name. Overlapping calls share one
		// label, so a newer message replaces the text of an older one mid-animation.
		StartCoroutine("eShowInfoAboveHeadFinished", text);
		
	}
	
	public void ShowInfoAboveHeadFixed (string text) {

		infoText.GetComponent<UILabel>().text = text;
		
	}
	public void HideInfoAboveHeadFixed (string text) {

		infoText.GetComponent<UILabel>().text = string.Empty;
		
	}
	
	IEnumerator eShowInfoAboveHeadFinished (string text) {
	
		// The label snaps to local y -132.9923 and then rises to y 0 over 0.5 s while fading in,
		// so every message starts from the same point.
		infoText.transform.localPosition = new Vector3(infoText.transform.localPosition.x, -132.9923f, infoText.transform.localPosition.z);
		infoText.GetComponent<UILabel>().text = text;
		TweenAlpha.Begin (infoText, 0.5f, 1);
		TweenPosition.Begin (infoText, 0.5f, new Vector3 (infoText.transform.localPosition.x, 0f, infoText.transform.localPosition.z));
		
		// The rise ends at 0.5 s and the fade-out starts at 1.0 s, so the text holds fully visible
		// for about 0.5 s and is gone by 1.5 s.
		yield return new WaitForSeconds (1.0f);
		TweenAlpha.Begin (infoText, 0.5f, 0);
		
	}
	
	public void SetHighScore(){
	
		scoreBestLabel.text = "Best : " + gameManager.playerHighScore.ToString(); 
	}


	public void UpdateScore (int score){
	
		scoreLabel.text = "DISTANCE : " + score.ToString(); 	
	}
	
	public void UpdateCoins(int coins){
	
		coinsLabel.text = "COINS : " +  coins.ToString(); 
		
	} 
	
	
}
