using PathologicalGames;
using SIS;
using UnityEngine;

/// <summary>
/// The host's part: builds the game's levels in code, wired as their scenes would be, and runs frames.
/// A level is built inactive and then activated, as the engine loads a scene; art is left out.
/// </summary>
public static class Levels {

	public const float Step = 0.02f;

	public static void Register () {
		Engine.Levels[XPSettings.SceneMainMenuPaid] = MainMenu;
		Engine.Levels[XPSettings.SceneLoader] = Loader;
		Engine.Levels[XPSettings.SceneCourse] = Course;
	}

	/// <summary>Runs frames for the given seconds, with what the host does after each.</summary>
	public static void Run (float seconds, System.Action afterFrame = null) {
		for (float t = 0; t < seconds - 0.001f; t += Step) {
			Engine.Frame(Step);
			afterFrame?.Invoke();
		}
	}

	public static T Find<T> () where T : Object {
		return (T)Object.FindObjectOfType(typeof(T));
	}

	public static GameObject Add (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent) {
			go.transform.parent = parent.transform;
		}
		go.SetActive(active);
		return go;
	}

	static UILabel Label (string name, GameObject parent) {
		return Add(name, parent).AddComponent<UILabel>();
	}

	public static void MainMenu () {
		Add("DBManager").AddComponent<DBManager>();
		Add("BannerAds").AddComponent<XPBannerAds>();
		GameObject menu = Add("MainMenu", null, false);
		Add("FirstRun", menu).AddComponent<FirstRun>();
		UpdateFunds funds = Add("Funds", menu).AddComponent<UpdateFunds>();
		funds.label = funds.gameObject.AddComponent<UILabel>();
		funds.currency = XPSettings.VP_coins;
		Add("Play", menu).AddComponent<XPButtonManagerLevels>().buttonType = XPButtonManagerLevels.ButtonType.Play;
		menu.SetActive(true);
	}

	public static void Loader () {
		Add("Loader").AddComponent<XPLoader>();
	}

	public static void Course () {
		GameObject course = Add("Course", null, false);

		GameObject manager = Add("GameManager", course);
		manager.AddComponent<EchoEffectShit>().effect = Add("Effect", manager, false);
		manager.AddComponent<GameManager>();

		GameObject ui = Add("UI", course);
		UIManager uiManager = ui.AddComponent<UIManager>();
		GameObject hud = uiManager.hudPanel = Add("Hud", ui);
		uiManager.coinsLabel = Label("Coins", hud);
		uiManager.scoreLabel = Label("Distance", hud);
		uiManager.scoreBestLabel = Label("Best", hud);
		uiManager.pausePanel = Add("Pause", ui);
		uiManager.gameStartPanel = Add("StartPanel", ui);
		GameObject gameOver = uiManager.gameOverPanel = Add("GameOver", ui, false);
		uiManager.scoreLabelGameOver = Label("GameOverDistance", gameOver);
		uiManager.scoreBestLabelGameOver = Label("GameOverBest", gameOver);
		uiManager.coinsLabelGameOver = Label("GameOverBonus", gameOver);
		uiManager.coinsTotalLabellGameOver = Label("GameOverTotal", gameOver);
		uiManager.gameOverButtons = Add("GameOverButtons", ui, false);
		uiManager.infoTextPanel = Add("Info", ui);
		uiManager.infoText = Label("InfoText", uiManager.infoTextPanel).gameObject;
		GameObject tutorial = uiManager.tutorialStartPanel = Add("Tutorial", ui, false);
		tutorial.AddComponent<Tutorial>().panels = new[] { Add("Tutorial1", tutorial, false), Add("Tutorial2", tutorial, false), Add("Tutorial3", tutorial, false) };

		GameObject rider = Add("Player", course);
		rider.AddComponent<Player>();
		rider.AddComponent<CharacterController>();
		rider.AddComponent<Animator>();
		rider.AddComponent<AudioSource>();
		rider.AddComponent<PowerUps>();
		rider.AddComponent<PlayerParticles>().ring = Add("Ring", rider).AddComponent<ParticleEmitter>();
		SkateScript skate = rider.AddComponent<SkateScript>();
		skate.theSwipe = rider.AddComponent<Swipe>();
		skate.handleBars = Add("HandleBars", rider);

		GameObject camera = Add("Camera", course);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject shapes = Add("Shapes", course);
		SpawnPool pool = shapes.AddComponent<SpawnPool>();
		pool.poolName = "Shapes";
		GameObject car = Piece("Car", shapes, 10);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<AICarMotor>();
		Piece("ClosePass", car, 0).tag = "ClosePass";
		Piece("HasJumped", car, 0).tag = "HasJumped";
		Entity(Piece("Gem", shapes, 20), entityTypes.TypeEntity.Gems);
		GameObject powerUp = Piece("PowerUp", shapes, 30);
		powerUp.AddComponent<DissolveObject>().otherMaterial = new Material { name = "dissolve" };
		Entity(powerUp, entityTypes.TypeEntity.PowerUps);
		Piece("Obstacle", shapes, 40).tag = "Death";

		course.SetActive(true);
		foreach (Transform piece in shapes.transform) {
			pool.Spawn(piece);
		}
	}

	/// <summary>A piece with a collider, z units down the road; under the pool it waits to be spawned.</summary>
	static GameObject Piece (string name, GameObject parent, float z) {
		GameObject piece = Add(name, parent, parent.name != "Shapes");
		piece.transform.localPosition = new Vector3(0, 0, z);
		piece.AddComponent<BoxCollider>();
		return piece;
	}

	static void Entity (GameObject piece, entityTypes.TypeEntity type) {
		piece.AddComponent<Rigidbody>();
		piece.AddComponent<Renderer>().material = new Material { name = piece.name };
		piece.AddComponent<entityTypes>().EntityType = type;
	}
}
