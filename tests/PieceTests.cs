/*
 * Checks that pooled pieces leave play at the right time, that traffic moves only while the game
 * runs, and that a car driven by the keyboard steers, skids, fires and crashes. Pieces are spawned
 * into the Shapes pool by hand at chosen z positions. Their despawn logic is then started by sent
 * messages or by BeginLife, with time advanced by Run.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class PieceTests : Harness {
	static SpawnPool Pool => PoolManager.Pools["Shapes"];

	/// <summary>A piece put in play z units down the road, with a script on it or on a child.</summary>
	static T Spawned<T> (float z, bool onChild = false) where T : Component, new() {
		// The piece is added inactive under the pool object, so its position and script are
		// already set when Spawn puts it into play.
		GameObject piece = Add(typeof(T).Name, Pool.gameObject, false);
		piece.transform.position = new Vector3(0, 0, z);
		T script = (onChild ? Add("Child", piece) : piece).AddComponent<T>();
		// DespawnNormal needs the pool name to return itself to the pool.
		if (script is DespawnNormal normal) {
			normal.spawnPoolName = "Shapes";
		}
		Pool.Spawn(piece.transform);
		return script;
	}

	[Fact]
	public void PiecesLeavePlayPassedBehindOrAfterTheirTime () {
		SkateScript skate = Course();
		Collider rider = skate.GetComponent<Collider>();
		Despawn road = Spawned<Despawn>(5, true);
		DespawnNormal behind = Spawned<DespawnNormal>(-5);
		DespawnNormal ahead = Spawned<DespawnNormal>(100);
		DespawnObject slotted = Spawned<DespawnObject>(50);
		// The GameManager points mesh slot 2 at this piece, so despawning it must clear that slot.
		slotted.meshSlot = MeshSlot.mesh2;
		DespawnFullScreen screen = Spawned<DespawnFullScreen>(60);
		CarDespawner carDespawner = Add("CarDespawner", skate.gameObject).AddComponent<CarDespawner>();
		GameObject car = GameObject.Find("Car");
		Run(0.1f);
		GameManager game = Find<GameManager>();
		game.SlotMesh2 = slotted.transform;
		int counter = RoadGenerator.counter;
		road.gameObject.SendMessage("OnTriggerEnter", rider);
		carDespawner.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("HasJumped").GetComponent<Collider>());
		slotted.BeginLife(MeshSlot.mesh1);
		screen.BeginLife(MeshSlot.mesh1);
		// After about a second, the car hit by the despawner and the piece behind the rider are
		// gone, while the piece ahead remains.
		Run(1.05f);
		Assert.False(Pool.IsSpawned(car.transform));
		Assert.False(behind.gameObject.activeSelf);
		Assert.True(Pool.IsSpawned(ahead.transform));
		// The road piece, triggered through its child, lasts about three seconds: it is still
		// there at 2.95 and gone by 3.05, and RoadGenerator.counter drops by one.
		Run(1.9f);
		Assert.True(Pool.IsSpawned(road.transform.parent));
		Run(0.1f);
		Assert.False(Pool.IsSpawned(road.transform.parent));
		Assert.Equal(counter - 1, RoadGenerator.counter);
		// Five seconds after BeginLife, the slotted and full-screen pieces are gone and the slot
		// is null.
		Run(2);
		Assert.False(Pool.IsSpawned(slotted.transform));
		Assert.Null(game.SlotMesh2);
		Assert.False(Pool.IsSpawned(screen.transform));
	}

	[Fact]
	public void NothingLeavesPlayBeforeTheGameStarts () {
		SkateScript skate = Course(false);
		Despawn road = Spawned<Despawn>(5, true);
		DespawnNormal behind = Spawned<DespawnNormal>(-5);
		road.gameObject.SendMessage("OnTriggerEnter", skate.GetComponent<Collider>());
		// Time is set running again, and even so nothing is despawned, because the game has not
		// started.
		Time.timeScale = 1;
		Run(4);
		Assert.True(Pool.IsSpawned(road.transform.parent));
		Assert.True(Pool.IsSpawned(behind.transform));
	}

	[Fact]
	public void TrafficMovesOnlyInPlay () {
		SkateScript skate = Course();
		Transform car = GameObject.Find("Car").transform;
		float z = car.position.z;
		Run(1);
		// The car moves about one unit per second, and after death both it and its sound stop.
		Assert.InRange(car.position.z - z, 0.95f, 1.05f);
		car.GetComponent<AudioSource>().Play();
		skate.StartDeath();
		z = car.position.z;
		Run(1);
		Assert.Equal(z, car.position.z);
		Assert.False(car.GetComponent<AudioSource>().isPlaying);
	}

	static Car KeyedCar () {
		// Builds the car inactive with every part its scripts use, then activates it so their
		// start-up code sees a complete setup.
		GameObject go = Add("KeyedCar", null, false);
		go.AddComponent<Rigidbody>();
		Car car = go.AddComponent<Car>();
		car.SkidMarkLeft = go.AddComponent<ParticleEmitter>();
		car.SkidMarkRight = go.AddComponent<ParticleEmitter>();
		car.FrontWheelsAxel = new[] { Add("Axel", go).transform };
		FireWeapon weapon = go.AddComponent<FireWeapon>();
		weapon.Turrent = Add("Turret", go);
		weapon.bullet = Add("Bullet", null, false);
		weapon.bullet.AddComponent<Rigidbody>();
		go.AddComponent<CarController>().useMobileControls = false;
		go.SetActive(true);
		return car;
	}

	[Fact]
	public void KeyedCarDrivesSteersSkidsFiresAndCrashes () {
		Car idle = KeyedCar();
		Input.keys.Add(KeyCode.A);
		Run(0.2f);
		// Holding A for 0.2 seconds turns the front wheels to 360 − 18 = 342 degrees, while the
		// body stays still without throttle.
		Assert.Equal(360 - 45 * 0.4f, idle.FrontWheelsAxel[0].eulerAngles.y, 2);
		Assert.Equal(0, idle.transform.eulerAngles.y);
		// Throttle combined with full steering makes a new car skid, with marks and sound, and
		// turn its body.
		Input.keys.Add(KeyCode.W);
		Car skidding = KeyedCar();
		Run(0.3f);
		Assert.True(skidding.SkidMarkLeft.emit);
		Assert.True(skidding.skidAudio.isPlaying);
		Assert.NotEqual(0, skidding.transform.eulerAngles.y);
		// Throttle alone takes a fresh car past 5.1 units per second within one second and raises
		// the engine pitch above 1.
		Input.keys.Clear();
		Input.keys.Add(KeyCode.W);
		Car straight = KeyedCar();
		Run(1);
		Assert.True(straight.rigidbody.velocity.z > 5.1f);
		Assert.True(straight.motorAudio.pitch > 1);

		idle.gameObject.SetActive(false);
		skidding.gameObject.SetActive(false);
		// Space fires along the turret, which is turned to 90 degrees, so the bullet moves toward
		// positive x.
		Input.keys.Add(KeyCode.Space);
		straight.GetComponent<FireWeapon>().Turrent.transform.eulerAngles = new Vector3(0, 90, 0);
		Run(Levels.Step);
		Assert.True(GameObject.Find("Bullet(Clone)").rigidbody.velocity.x > 0);
		// The first collision plays no crash sound; the second one does.
		straight.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.False(straight.crashAudio.isPlaying);
		straight.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Assert.True(straight.crashAudio.isPlaying);
	}

	[Fact]
	public void WheelsSpin () {
		SpinWheels wheel = Add("Wheel").AddComponent<SpinWheels>();
		Run(0.1f);
		Quaternion before = wheel.transform.localRotation;
		Run(Levels.Step);
		Assert.NotEqual(before, wheel.transform.localRotation);
	}
}
