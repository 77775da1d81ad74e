/*
 * Drives the course scene and checks its gameplay rules end to end: the tutorial gate, speed and
 * steering limits, jumping and ducking, obstacle deaths, scoring, coin awards, power-ups, game
 * over, pause and saving. Each test loads a fresh course, which is already started unless false is
 * passed. It then feeds input through the static Input fields, advances time with Run, and reads
 * the results back from the scripts and UI labels. Some tests change static flags such as
 * GameManager.noDeath, PowerUps.cannotDie or XPSettings.CoinMultiplier. They set them back before
 * finishing, because statics outlive a scene load and would leak into later tests.
 */
using System.Reflection;
using SIS;
using UnityEngine;
using Xunit;

public class CourseTests : Harness {
	/// <summary>
	/// Finds pieces by object name, so the course must contain objects named HasJumped, ClosePass,
	/// Gem, PowerUp and Obstacle.
	/// </summary>
	static GameObject Piece (string name) => GameObject.Find(name);

	static Collider Rider => GameObject.Find("Player").GetComponent<Collider>();

	/// <summary>
	/// Sends a collision with only gameObject set; any other field a receiver reads keeps its
	/// default.
	/// </summary>
	static void Hit (SkateScript skate, GameObject obstacle) => skate.gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = obstacle });

	/// <summary>
	/// Builds a bare obstacle that has only a DuckJumpTrigger; the type becomes part of its name.
	/// </summary>
	static DuckJumpTrigger Obstacle (DuckJumpTrigger.TheType type) {
		DuckJumpTrigger obstacle = Add("Obstacle" + type).AddComponent<DuckJumpTrigger>();
		obstacle.theType = type;
		return obstacle;
	}

	[Fact]
	public void TutorialFirstThenStartPanelOrQuickStart () {
		// Clears the private static flag so the tutorial shows again; a static value keeps
		// whatever an earlier test left in it.
		typeof(GameManager).GetField("tutPlayed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		Course(false);
		Tutorial tutorial = Find<Tutorial>();
		// The tutorial is expected to freeze the game at timeScale 0 until its panels are clicked
		// through; the third press closes it.
		Assert.Equal(0, Time.timeScale);
		Assert.True(tutorial.panels[0].activeSelf);
		tutorial.ButtonPress();
		Assert.False(tutorial.panels[0].activeSelf);
		Assert.True(tutorial.panels[1].activeSelf);
		tutorial.ButtonPress();
		tutorial.ButtonPress();
		Assert.False(tutorial.gameObject.activeSelf);
		Assert.Equal("DISTANCE : 0", UIManager.Instance.scoreLabel.text);
		Assert.Equal("Best : " + Find<GameManager>().playerHighScore, UIManager.Instance.scoreBestLabel.text);
		// 0.4 seconds is enough for the game to start and for the HUD to fade fully in.
		Run(0.4f);
		Assert.True(GameManager.hasGameStarted);
		Assert.Equal(1, UIManager.Instance.hudPanel.GetComponent<TweenAlpha>().alpha);

		// A second unstarted load must skip the tutorial and wait at the start panel.
		Course(false);
		Assert.False(GameManager.hasGameStarted);
		Assert.False(Find<UIManager>().tutorialStartPanel.activeSelf);
		Assert.NotNull(Find<UIManager>().gameStartPanel.GetComponent<TweenAlpha>());

		Course();
		Assert.True(GameManager.hasGameStarted);
	}

	[Fact]
	public void SpeedBrakeCoastAndLaneEdge () {
		SkateScript skate = Course();
		// Full throttle for four seconds must stop at PlayerMaxSpeed; the 0.03 allows for the step
		// of the last frame.
		Input.axes["Vertical"] = 1;
		Run(4);
		Assert.InRange(skate.forwardVelocity, XPSettings.PlayerMaxSpeed, XPSettings.PlayerMaxSpeed + 0.03f);
		// One second of full braking takes about one unit off the speed. With no input, the rider
		// then coasts down to PlayerMinSpeed within three seconds.
		Input.axes["Vertical"] = -1;
		Run(1);
		Assert.InRange(skate.forwardVelocity, XPSettings.PlayerMaxSpeed - 1.03f, XPSettings.PlayerMaxSpeed - 0.97f);
		Input.axes["Vertical"] = 0;
		Run(3);
		Assert.InRange(skate.forwardVelocity, XPSettings.PlayerMinSpeed - 0.03f, XPSettings.PlayerMinSpeed);

		skate.isMobile = false;
		Input.axes["Horizontal"] = 1;
		Run(0.5f);
		Assert.InRange(skate.transform.eulerAngles.y, 1, XPSettings.PlayerSideSpeed);
		float widest = 0;
		// 300 steps of holding right record the widest x, which must stop between 0.85 and 0.92,
		// so the lane edge clamps the drift.
		for (int i = 0; i < 300; i++) {
			Run(Levels.Step);
			widest = System.Math.Max(widest, skate.transform.localPosition.x);
		}
		Assert.InRange(widest, 0.85f, 0.92f);
		// Swinging left to the far edge and then back right checks that the yaw keeps the same
		// bounds.
		Input.axes["Horizontal"] = -1;
		Run(6);
		Input.axes["Horizontal"] = 1;
		Run(1);
		Assert.InRange(skate.transform.eulerAngles.y, 1, XPSettings.PlayerSideSpeed);
	}

	[Fact]
	public void JumpLandsWithRingAndSwipeDucks () {
		SkateScript skate = Course();
		// A 0.1 second press lifts the rider above 0.3; one more second is enough to land exactly
		// on y 0 and emit one ring particle.
		skate.JumpButtonDown();
		Run(0.1f);
		skate.JumpButtonUp();
		Assert.True(skate.isJumping);
		Assert.True(skate.transform.position.y > 0.3f);
		Run(1);
		Assert.False(skate.isJumping);
		Assert.Equal(0, skate.transform.position.y);
		Assert.Equal(1, skate.GetComponent<PlayerParticles>().ring.particleCount);

		// A drag of 200 pixels downward, from y 300 to 100, ducks on the next step; the duck ends
		// within 1.5 seconds.
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.mouseButtonDown = true;
		Run(0.1f);
		Input.mousePosition = new Vector3(400, 100, 0);
		Input.mouseButtonUp = true;
		Run(Levels.Step);
		Assert.True(skate.isDucking);
		Run(1.5f);
		Assert.False(skate.isDucking);
	}

	[Fact]
	public void ObstaclesKillUnlessDuckingJumpingOrInvincible () {
		SkateScript skate = Course();
		// A ducking rider passes a duck obstacle and an airborne rider passes a jump obstacle, so
		// neither one kills.
		skate.DuckFromSwipe();
		Obstacle(DuckJumpTrigger.TheType.duck).gameObject.SendMessage("OnTriggerEnter", Rider);
		skate.JumpButtonDown();
		Run(0.1f);
		Obstacle(DuckJumpTrigger.TheType.jump).gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.False(skate.isDead);
		Run(2);
		// cannotDie alone prevents death; it is static, so it is cleared straight away.
		PowerUps.cannotDie = true;
		Obstacle(DuckJumpTrigger.TheType.duck).gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.False(skate.isDead);
		PowerUps.cannotDie = false;
		Obstacle(DuckJumpTrigger.TheType.duck).gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.True(skate.isDead);

		// On a fresh course, a jump obstacle kills a grounded rider, and the death stops the game.
		skate = Course();
		Obstacle(DuckJumpTrigger.TheType.jump).gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.True(skate.isDead);
		Assert.False(GameManager.hasGameStarted);
	}

	[Fact]
	public void DistanceScoresTenTimesSpeedEveryTick () {
		SkateScript skate = Course();
		GameManager game = Find<GameManager>();
		int before = game.playerScore;
		// 0.3 seconds is expected to give exactly one tick of ceil(10 × speed); at speed 6.05 that
		// adds 61.
		Run(0.3f);
		Assert.Equal(before + Mathf.CeilToInt(10 * skate.forwardVelocity), game.playerScore);
		Assert.Equal("DISTANCE : " + game.playerScore, UIManager.Instance.scoreLabel.text);
	}

	[Fact]
	public void CarsPayForClosePassAndJumpOncePerSecond () {
		SkateScript skate = Course();
		GameManager game = Find<GameManager>();
		int m = XPSettings.CoinMultiplier;
		// Jumping over a car pays nothing while the rider is on the ground.
		skate.gameObject.SendMessage("OnTriggerEnter", Piece("HasJumped").GetComponent<Collider>());
		Assert.Equal(0, game.playerCoins);
		// Two close passes in a row pay only once, giving CoinMultiplier coins in total.
		skate.gameObject.SendMessage("OnTriggerEnter", Piece("ClosePass").GetComponent<Collider>());
		skate.gameObject.SendMessage("OnTriggerEnter", Piece("ClosePass").GetComponent<Collider>());
		Assert.Equal(m, game.playerCoins);
		Assert.Equal("Close pass - " + m + " coins!", UIManager.Instance.infoText.GetComponent<UILabel>().text);
		// Once 1.1 seconds have passed, a real jump over the car pays 2 × multiplier, which brings
		// the total to 3 × multiplier.
		Run(1.1f);
		skate.JumpButtonDown();
		Run(0.1f);
		skate.gameObject.SendMessage("OnTriggerEnter", Piece("HasJumped").GetComponent<Collider>());
		Assert.Equal(3 * m, game.playerCoins);
		Assert.Equal("COINS : " + 3 * m, UIManager.Instance.coinsLabel.text);
	}

	[Fact]
	public void GemPaysAndInvincibilityDissolvesAndLiftsObstacles () {
		SkateScript skate = Course();
		GameManager game = Find<GameManager>();
		GameObject powerUp = Piece("PowerUp");
		DuckJumpTrigger obstacle = Obstacle(DuckJumpTrigger.TheType.duck);
		// The obstacle gets its own collider and a child collider, so the test can watch
		// invincibility switch both off and back on.
		BoxCollider box = obstacle.gameObject.AddComponent<BoxCollider>();
		obstacle.gameObject.AddComponent<SwitchOffColliders>();
		BoxCollider part = Add("Part", obstacle.gameObject).AddComponent<BoxCollider>();
		Piece("Gem").SendMessage("OnTriggerEnter", Rider);
		Assert.Equal(5 * XPSettings.CoinMultiplier, game.playerCoins);

		// The power-up must have an OnTriggerEnter receiver. It pays one coin, switches to the
		// dissolve material and disables the obstacle's collider at once.
		Assert.DoesNotContain("no receiver", Output(() => powerUp.SendMessage("OnTriggerEnter", Rider)));
		Assert.Equal(5 * XPSettings.CoinMultiplier + 1, game.playerCoins);
		Assert.Equal("dissolve", powerUp.renderer.material.name);
		Assert.False(box.enabled);
		obstacle.gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.False(skate.isDead);
		Run(2.1f);
		Assert.Equal("PowerUp", powerUp.renderer.material.name);
		// At InvinsibleTime the rider can die again, but the colliders stay off for two more
		// seconds before they return and the obstacle kills.
		Run(XPSettings.InvinsibleTime - 2);
		Assert.False(PowerUps.cannotDie);
		Assert.False(box.enabled || part.enabled);
		Run(2);
		Assert.True(box.enabled && part.enabled);
		obstacle.gameObject.SendMessage("OnTriggerEnter", Rider);
		Assert.True(skate.isDead);
	}

	[Fact]
	public void SlowTimeLastsTheSameWithWaves () {
		// The echo waves only run when the platform is not Android.
		Application.platform = RuntimePlatform.OSXPlayer;
		SkateScript skate = Course();
		Piece("PowerUp").GetComponent<entityTypes>().powerUpType = CurrentFirePower.SlowTime;
		Piece("PowerUp").SendMessage("OnTriggerEnter", Rider);
		Assert.True(skate.GetComponent<PowerUps>().isInSlowDown);
		Assert.True(EchoEffectShit._waves.running);
		Assert.False(PowerUps.cannotDie);
		// Slow time gives no invincibility but lasts InvinsibleTime, after which the slowdown and
		// the waves both stop.
		Run(XPSettings.InvinsibleTime);
		Assert.False(skate.GetComponent<PowerUps>().isInSlowDown);
		Assert.False(EchoEffectShit._waves.running);
	}

	[Theory]
	[InlineData(1, 0.01f)]
	[InlineData(2, 0.02f)]
	public void DeathEndsTheRideOnceWithBonus (int multiplier, float bonusRate) {
		// Multipliers 1 and 2 give bonus rates of 0.01 and 0.02. A score of 250 therefore pays
		// ceil(2.5) = 3 or ceil(5) = 5 bonus coins.
		XPSettings.CoinMultiplier = multiplier;
		SkateScript skate = Course();
		GameManager game = Find<GameManager>();
		UIManager ui = UIManager.Instance;
		Run(1);
		GameManager.noDeath = true;
		Hit(skate, Piece("Obstacle"));
		GameManager.noDeath = false;
		Assert.False(skate.isDead);
		// Two hits in a row must log Game over only once.
		string log = Output(() => {
			Hit(skate, Piece("Obstacle"));
			Hit(skate, Piece("Obstacle"));
		});
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Game over"));
		Assert.False(GameManager.hasGameStarted);
		Assert.Equal(Mathf.CeilToInt(game.playerScore * bonusRate), game.bonusCoins);
		// The game-over panel appears within about three seconds, and its buttons appear about
		// five seconds after that.
		Run(3.05f);
		Assert.True(ui.gameOverPanel.activeSelf);
		Assert.Equal("DISTANCE : " + game.playerScore, ui.scoreLabelGameOver.text);
		Assert.Equal("BEST DISTANCE : " + game.playerScore, ui.scoreBestLabelGameOver.text);
		Assert.Equal("BONUS COINS FOR DISTANCE: " + game.bonusCoins, ui.coinsLabelGameOver.text);
		Assert.Equal("TOTAL COINS : " + game.bonusCoins, ui.coinsTotalLabellGameOver.text);
		Assert.False(ui.gameOverButtons.activeSelf);
		Run(5);
		Assert.True(ui.gameOverButtons.activeSelf);
		XPSettings.CoinMultiplier = 1;
	}

	[Fact]
	public void PauseResumeReplayAndMainMenu () {
		SkateScript skate = Course();
		GameManager game = Find<GameManager>();
		// While the game is paused, neither the position nor the score changes over one second.
		game.PauseGame();
		float z = skate.transform.position.z;
		int score = game.playerScore;
		Run(1);
		Assert.Equal(z, skate.transform.position.z);
		Assert.Equal(score, game.playerScore);
		Assert.Equal(1, UIManager.Instance.pausePanel.GetComponent<TweenAlpha>().alpha);
		game.UnPauseGame();
		Run(1);
		Assert.True(skate.transform.position.z > z);
		Assert.Equal(0, UIManager.Instance.pausePanel.GetComponent<TweenAlpha>().alpha);
		// ReloadGame destroys this GameManager, so a fresh one has to be found before calling
		// MainMenu.
		game.ReloadGame();
		Run(0.1f);
		Assert.False(game);
		Assert.Equal(XPSettings.SceneCourse, Application.loadedLevelName);
		Find<GameManager>().MainMenu();
		Run(0.1f);
		Assert.Equal(XPSettings.SceneMainMenuPaid, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScoreAndCoinsAreKeptAndComeBack () {
		Database();
		// A stored multiplier of zero makes the course start with CoinMultiplier 1.
		DBManager.SetPlayerData(XPSettings.VP_COINSMULTIPLIER_NAME, new SimpleJSON.JSONData(0));
		int coins = Coins;
		SkateScript skate = Course();
		Assert.Equal(1, XPSettings.CoinMultiplier);
		Run(1);
		Hit(skate, Piece("Obstacle"));
		GameManager game = Find<GameManager>();
		// Reloading saves the run: the score becomes the stored best, the run's coins are added to
		// the stored total, and the next GameManager reads both back.
		game.ReloadGame();
		Run(0.1f);
		Assert.Equal(game.playerScore, DBManager.GetPlayerData(XPSettings.VP_HIGH_SCORE).AsInt);
		Assert.Equal(coins + game.playerCoins, Coins);
		Assert.Equal(game.playerScore, Find<GameManager>().playerHighScore);
		Assert.Equal(Coins, Find<GameManager>().playerTotalCoins);
	}
}
