using UnityEngine;

public static class GlobalVariables
{
    // PlayerPrefs keys
    public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
    public static string sCoinsAvaliable = "CoinsAvaliable";
    public static string sUnlockAllVehicles = "UnlockAllVehicles";
    public static string sRemoveAdsPurchased = "RemoveAdsPurchased";
    public static string _dailyBonusDaysCount = "DailyBonusDaysCount";
    public static string _dailyBonusClaimed = "DailyBonusClaimed";

    public static int iTotalLevels = 15;
    public static int iCurrentLevel;

    // Coins given by the five coin packs, InAppPurchaseManager.allSkus[0..4].
    public static int iBuy1Cost = 1000;
    public static int iBuy2Cost = 2500;
    public static int iBuy3Cost = 5000;
    public static int iBuy4Cost = 10000;
    public static int iBuy5Cost = 25000;

    // Models chosen in vehicle selection, each relative to its category's first model.
    public static int iTractorID, iTruckID, iPlowerID, iSeederID, iTrailorID, iWheatHarID, iCornHarID;

    public static bool mb_IsIntroScene;
    public static bool mb_TouchEnabled;
    public static bool isDailyBonusAvaliable;
    public static eCURRENTSCENE mGameScene;
    public static eGAMEPLAY_MODE mGameMode;
    public static string sSceneToBeLoaded;

    // Store prices of the no-ads and unlock SKUs, "Buy" until the inventory query stores one.
    public static string _sNoAdsString => PlayerPrefs.GetString(InAppPurchaseManager.allSkus[5], "Buy");
    public static string _sAllVehiclesString => PlayerPrefs.GetString(InAppPurchaseManager.allSkus[6], "Buy");
    public static string _sAllLevelsAndVehiclesString => PlayerPrefs.GetString(InAppPurchaseManager.allSkus[7], "Buy");
}
