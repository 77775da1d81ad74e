// Stand-in for the SIS store side: no store is reached and nothing here raises a purchase; the events are raised by their caller alone.
using System;
using UnityEngine;

namespace SIS {
	public enum IAPType { nonConsumable, nonConsumableVirtual, subscription }

	public static class IAPManager {
		public static Action<string> purchaseSucceededEvent, purchaseFailedEvent, inventoryRequestFailedEvent;
	}

	public class ShopManager : MonoBehaviour {
		public static Action<string> itemSelectedEvent, itemDeselectedEvent;

		public static ShopManager GetInstance () => (ShopManager)FindObjectOfType(typeof(ShopManager));

		public static IAPItem GetIAPItem (string id) {
			foreach (IAPItem item in FindObjectsOfType(typeof(IAPItem))) if (item.id == id) return item;
			return null;
		}

		public static void ShowMessage (string text) => Debug.Log("Shop: " + text);
	}

	public class IAPItem : MonoBehaviour {
		public string id;
		public IAPType type;

		/// <summary>Records the purchase, so that DBManager.isPurchased reads it.</summary>
		public void Purchased (bool state) {
			if (state) DBManager.purchases.Add(id);
			else DBManager.purchases.Remove(id);
		}
	}
}
