// Stand-in for the PathologicalGames object pool: pools by name that put pieces in and out of play.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour {
		public string poolName;
		readonly List<Transform> spawned = new List<Transform>();

		void Awake () {
			PoolManager.Pools[poolName] = this;
		}

		public bool IsSpawned (Transform instance) => spawned.Contains(instance);

		/// <summary>Puts the piece in play: activates it and sends it OnSpawned.</summary>
		public Transform Spawn (Transform instance) {
			instance.gameObject.SetActive(true);
			spawned.Add(instance);
			instance.gameObject.SendMessage("OnSpawned", SendMessageOptions.DontRequireReceiver);
			return instance;
		}

		/// <summary>Takes the piece out of play: sends it OnDespawned and deactivates it.</summary>
		public void Despawn (Transform instance) {
			spawned.Remove(instance);
			instance.gameObject.SendMessage("OnDespawned", SendMessageOptions.DontRequireReceiver);
			instance.gameObject.SetActive(false);
		}
	}
}
