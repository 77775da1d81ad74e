/*
 * Holds game-wide settings as static fields: scene names, the VP_ names, in-app product IDs, spawn
 * chances and player movement tuning. Being static, these values are shared by every script and
 * survive scene loads, so a change made in one scene is seen in the next. CurrentLevelToLoad is
 * the hand-off that XPButtonManagerLevels writes and XPLoader reads.
 */
using UnityEngine;

public class XPSettings : MonoBehaviour {



    /// <summary>
    /// This starts equal to SceneChooseWorld, so entering the loader before any button sets a
    /// target goes to the world chooser.
    /// </summary>
    public static string CurrentLevelToLoad = "AllSelection";
    public static string NextLevelToUnlock = string.Empty;

    public static string SceneMainMenuPaid = "ListVerticalTabs";
    public static string SceneOptions = "Otions";
    public static string SceneStore = "ListVertical";

    public static string SceneCourse = "Level1Goat";

    public static string SceneLoader = "Loader";
    public static string SceneChooseWorld = "AllSelection";

    public static string VP_BombName = "BOMBS";
    public static string VP_SlowTime = "SLOWTIME";
    public static string VP_INVINCIBILITY = "INVINCIBILITY";
    public static string VP_BOMBSUNLOCK = "BOMBSUNLOCK";
    public static string VP_SLOWTIMEUNLOCK = "SLOWTIMEUNLOCK";
    public static string VP_HIGH_SCORE = "HIGHSCORE";

    /// <summary>
    /// This is the currency name passed to SIS.DBManager.IncreaseFunds when the like reward is
    /// granted.
    /// </summary>
    public static string VP_coins = "coins";

    public static string VP_COINSMULTIPLIER_NAME = "2X_CoinMultiplier";
    /// <summary>
    /// Unlike the other fields, this is const, so it cannot be changed at runtime.
    /// </summary>
    public const float xLockPosOfPlayer = 0.9f;

    public static string InApp_RemoveAds_ID = "com.examplestudio.goat.noads";
    public static string InApp_NewBoard_ID = "com.examplepublisher.boardplus.newboard1";
    public static string InApp_UnlockAllLevels_ID = "com.examplepublisher.boardplus.levelunlock";

    /// <summary>
    /// SwitchOffColliders waits this long plus 2 s before turning colliders back on.
    /// </summary>
    public static float InvinsibleTime = 10;

    public static int ChanceOfSpawningPickUp = 3;
    public static int ChanceOfSpawningPowerUp = 10000000;
    public static int ChanceOfSpawningSuperGem = 1000000;
    public static int NumberOfBombs;
    public static int NumberOfTimeSlow;

    public static float SkateBoardSideSpeedMac = 3;
    public static float SkateBoardSideSpeedMobile = 8;


    public static bool PickUpsUnlocked = false;
   
    public static float PlayerNormalSpeed = 3;
    public static float PlayerMaxSpeed = 6;
    public static float PlayerMinSpeed = 3;
    public static float PlayerSpeedTorque = 1.0f;
    public static float PlayerBrakeTorque = 3.0f;
    public static float PlayerSideSpeed = 3f;
    public static float PlayerBoostSpeed = 5f;

    public static int CoinMultiplier = 1;




    void Awake()
    {
        if (SIS.DBManager.GetInstance() != null)
        {
        }
    }





}
