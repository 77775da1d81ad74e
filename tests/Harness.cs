using System.IO;
using SIS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the host part does: a fresh start, levels from the example's builders, frames.</summary>
public abstract class Harness {
	protected Harness () {
		Engine.Reset();
		Levels.Register();
	}

	protected static void Run (float seconds) => Levels.Run(seconds);

	protected static T Find<T> () where T : Object => Levels.Find<T>();

	protected static GameObject Add (string name, GameObject parent = null, bool active = true) => Levels.Add(name, parent, active);

	/// <summary>Loads the level; it is built at the end of the frame.</summary>
	protected static void Load (string level) {
		Application.LoadLevel(level);
		Engine.Frame(Levels.Step);
	}

	/// <summary>The course, with the game started at once unless asked otherwise.</summary>
	protected static SkateScript Course (bool quickStart = true) {
		Load(XPSettings.SceneCourse);
		Find<GameManager>().quickStart = quickStart;
		Run(0.2f);
		return Find<SkateScript>();
	}

	protected static void Database () => Add("DBManager").AddComponent<DBManager>();

	protected static int Coins => DBManager.GetFunds(XPSettings.VP_coins);

	/// <summary>What the action logs.</summary>
	protected static string Output (System.Action action) {
		TextWriter was = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try {
			action();
		} finally {
			System.Console.SetOut(was);
		}
		return log.ToString();
	}
}
