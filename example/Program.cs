using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu and plays one ride: tutorial, speed-up, a car passed and jumped,
/// a gem, a fatal obstacle, game over, then a replay. The labels are printed as they change.
/// </summary>
public static class Program {

	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main () {
		Levels.Register();
		Application.LoadLevel(XPSettings.SceneMainMenuPaid);
		Ride(0.5f);
		Debug.Log("> Play");
		Levels.Find<XPButtonManagerLevels>().ButtonPress();
		Ride(0.5f);
		Tutorial tutorial = Levels.Find<Tutorial>();
		foreach (GameObject panel in tutorial.panels) {
			Debug.Log("> Tutorial " + panel.name);
			tutorial.ButtonPress();
			Ride(0.2f);
		}

		Debug.Log("> Speed up");
		Input.touches = new[] { new Touch { position = new Vector2(Screen.width - 10, 10) } };
		Ride(2);
		GameObject rider = GameObject.Find("Player");
		Debug.Log("> Pass a car");
		rider.SendMessage("OnTriggerEnter", GameObject.Find("ClosePass").GetComponent<Collider>());
		Ride(1.5f);
		Debug.Log("> Jump a car");
		rider.SendMessage("JumpButtonDown");
		Ride(0.2f);
		rider.SendMessage("JumpButtonUp");
		rider.SendMessage("OnTriggerEnter", GameObject.Find("HasJumped").GetComponent<Collider>());
		Ride(1.5f);
		Debug.Log("> Catch a gem");
		GameObject.Find("Gem").SendMessage("OnTriggerEnter", rider.GetComponent<Collider>());
		Ride(1);
		Debug.Log("> Hit an obstacle");
		rider.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = GameObject.Find("Obstacle") });
		Ride(9);

		Debug.Log("> Replay");
		Levels.Find<GameManager>().ReloadGame();
		Ride(0.5f);
		Debug.Log("> Start");
		Levels.Find<GameManager>().StartGame();
		Ride(1);
	}

	static void Ride (float seconds) {
		Levels.Run(seconds, PrintLabels);
	}

	static void PrintLabels () {
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel))) {
			if (label.text != null && (!shown.TryGetValue(label.name, out string text) || text != label.text)) {
				shown[label.name] = label.text;
				Debug.Log("[" + label.name + "] " + label.text);
			}
		}
	}
}
