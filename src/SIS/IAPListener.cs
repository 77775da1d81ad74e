using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_IOS || UNITY_ANDROID || UNITY_WP5 || UNITY_WP8 || UNITY_WP9
namespace SIS
{
    public class IAPListener : MonoBehaviour
    {
        public bool debug;

        static Dictionary<string, int> eu;

        void OnEnable()
        {
            IAPManager.inventoryRequestFailedEvent += HandleFailedInventory;
            IAPManager.purchaseSucceededEvent += HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent += HandleFailedPurchase;
            ShopManager.itemSelectedEvent += HandleSelectedItem;
            ShopManager.itemDeselectedEvent += HandleDeselectedItem;


        }
        void OnDisable()
        {
            IAPManager.inventoryRequestFailedEvent -= HandleFailedInventory;
            IAPManager.purchaseSucceededEvent -= HandleSuccessfulPurchase;
            IAPManager.purchaseFailedEvent -= HandleFailedPurchase;
            ShopManager.itemSelectedEvent -= HandleSelectedItem;
            ShopManager.itemDeselectedEvent -= HandleDeselectedItem;
           
        }

        public void HandleSuccessfulPurchase(string id)
        {
            if (debug)
            {
                Debug.Log("HandleSuccessfulPurchase: " + id);
            }
            IAPItem item = null;
            if (ShopManager.GetInstance())
            {
                item = ShopManager.GetIAPItem(id);
            }
            if (item != null && ((item.type == IAPType.nonConsumable) || (item.type == IAPType.nonConsumableVirtual) || (item.type == IAPType.subscription)))
            {
                item.Purchased(true);
            }

            switch (id)
            {
                case "com.dorralio.skateboardcity.smallcoins":
                    PlayerPrefs.SetInt("NoAds", 1);
                    DBManager.IncreaseFunds("coins",10000);
                    ShopManager.ShowMessage("10000 coins were added to your balance!");
                    break;
                case "com.dorralio.skateboardcity.largecoins":
                    PlayerPrefs.SetInt("NoAds", 1);
                    DBManager.IncreaseFunds("coins",25000);
                    ShopManager.ShowMessage("25000 coins were added to your balance!");
                    break;
                case "big_coin_pack":
                    DBManager.IncreaseFunds("coins",600000);
                    ShopManager.ShowMessage("600000 coins were added to your balance!");
                    break;
                case "huge_coin_pack":
                    DBManager.IncreaseFunds("coins",12000);
                    ShopManager.ShowMessage("12000 coins were added to your balance!");
                    break;
                case "com.dorralio.skateboardcity.no_ads":
                    ShopManager.ShowMessage("Ads disabled!");
                    break;
                case "abo_monthly":
                    ShopManager.ShowMessage("Subscribed to monthly abo!");
                    break;
                case "restore":
                    ShopManager.ShowMessage("Restored transactions!");
                    break;
                case "BOMBS":
                    DBManager.IncrementPlayerData(XPSettings.VP_BombName, 1);
                    ShopManager.ShowMessage("A Bomb was added to your inventory!");
                    break;
                case "SLOWTIME":
                    DBManager.IncrementPlayerData(XPSettings.VP_SlowTime, 1);
                    ShopManager.ShowMessage("Slow Time was added to your inventory!");
                    break;
                case "INVINCIBILITY":
                    DBManager.SetPlayerData(XPSettings.VP_INVINCIBILITY, new SimpleJSON.JSONData(1));
                    ShopManager.ShowMessage("INVINCIBILITY WAS UNLOCKED");
                    break;
                case "BOMBSUNLOCK":
                    DBManager.SetPlayerData(XPSettings.VP_BOMBSUNLOCK, new SimpleJSON.JSONData(1));
                    ShopManager.ShowMessage("BOMBS WAS UNLOCKED");
                    break;
                case "SLOWTIMEUNLOCK":
                    DBManager.SetPlayerData(XPSettings.VP_SLOWTIMEUNLOCK, new SimpleJSON.JSONData(1));
                    ShopManager.ShowMessage("SLOW TIME WAS UNLOCKED");
                    break;
                case "2X_CoinMultiplier":
                    DBManager.SetPlayerData(XPSettings.VP_COINSMULTIPLIER_NAME, new SimpleJSON.JSONData(2));
                    break;
                case "uzi":
                    ShopManager.ShowMessage("Uzi unlocked!");
                    break;
                case "ak47":
                    ShopManager.ShowMessage("AK47 unlocked!");
                    break;
                case "m4":
                    ShopManager.ShowMessage("M4 unlocked!");
                    break;
                case "hat":
                    ShopManager.ShowMessage("Hat unlocked!");
                    break;
                case "backpack":
                    ShopManager.ShowMessage("Backpack unlocked!");
                    break;
                case "belt":
                    ShopManager.ShowMessage("Ammo belt unlocked!");
                    break;
                case "jetpack":
                    ShopManager.ShowMessage("Jetpack unlocked!");
                    break;
                case "booster":
                    ShopManager.ShowMessage("Double XP unlocked!");
                    break;

            }
            
            
            
            

        }
        void HandleFailedInventory(string error)
        {
            if (ShopManager.GetInstance())
            {
                ShopManager.ShowMessage(error);
            }
        }
        void HandleFailedPurchase(string error)
        {
            if (ShopManager.GetInstance())
            {
                ShopManager.ShowMessage(error);
            }
        }
        void HandleSelectedItem(string id)
        {
            if (debug)
            {
                Debug.Log("Selected: " + id);
            }
        }
        void HandleDeselectedItem(string id)
        {
            if (debug)
            {
                Debug.Log("Deselected: " + id);
            }
        }
    }
}
#endif
