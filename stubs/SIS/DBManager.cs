// Stand-in for the SIS local database: funds, player data and purchases, kept in memory for the whole run.
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

namespace SIS {
	/// <summary>The first one woken stays across level loads; a later one removes itself.</summary>
	public class DBManager : MonoBehaviour {
		static DBManager instance;
		static readonly Dictionary<string, int> funds = new Dictionary<string, int>();
		static readonly Dictionary<string, JSONNode> playerData = new Dictionary<string, JSONNode>();
		internal static readonly HashSet<string> purchases = new HashSet<string>();

		void Awake () {
			if (instance) {
				Destroy(gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(gameObject);
		}

		public static DBManager GetInstance () => instance ? instance : null;

		public static int GetFunds (string currency) => funds.TryGetValue(currency, out int value) ? value : 0;

		public static void IncreaseFunds (string currency, int amount) => funds[currency] = GetFunds(currency) + amount;

		public static JSONNode GetPlayerData (string key) => playerData.TryGetValue(key, out JSONNode node) ? node : new JSONNode();

		public static void SetPlayerData (string key, JSONNode node) => playerData[key] = node;

		public static void IncrementPlayerData (string key, int amount) => SetPlayerData(key, new JSONData(GetPlayerData(key).AsInt + amount));

		public static bool isPurchased (string id) => purchases.Contains(id);
	}
}
