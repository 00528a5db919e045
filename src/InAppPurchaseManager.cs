/*
 * Connects the game to Google Play in-app billing and applies bought products to saved progress.
 * Start initialises GoogleIAB, subscribes the private handlers to GoogleIABManager events and
 * queries allSkus five seconds later. A successful purchase writes unlock flags to PlayerPrefs and
 * asks for the product to be consumed, except for the vehicle unlock; the consume-success handler
 * turns the five coin packs into coins. Inventory results keep the store's SKU list and save each
 * price under its product id.
 */
using UnityEngine;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour {

	public static string pricesArrayKey = "pricesArrayKey";
	/// <summary>
	/// Order matters: the first five entries are the coin packs that consumePurchaseSucceededEvent
	/// matches by index 0 to 4, and the rest are unlock products.
	/// </summary>
	public static string[] allSkus = {  "com.ralvitro.farmingtractorsimulator2018.minipack",
                                        "com.ralvitro.farmingtractorsimulator2018.boosterpack",
                                        "com.ralvitro.farmingtractorsimulator2018.superpack",
                                        "com.ralvitro.farmingtractorsimulator2018.propack",
                                        "com.ralvitro.farmingtractorsimulator2018.megapack",

                                        "com.ralvitro.farmingtractorsimulator2018.noads",
                                        "com.ralvitro.farmingtractorsimulator2018.unlockallvehicles",
                                        "com.ralvitro.farmingtractorsimulator2018.unlockalllevelsandallvechiles",
                                        "com.ralvitro.farmingtractorsimulator2018.unlockalllevels"
    };

	public static List<GoogleSkuInfo> storeProducts;
	public static List<string> prices = new List<string>();

	void Start()
	{
        // Each Start overwrites the saved price array with these three strings.
        string[] Temp = { "1", "2", "3" };
        PlayerPrefsX.SetStringArray(InAppPurchaseManager.pricesArrayKey, Temp);

        string key = "your public key from the Android developer portal here";
		
		key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
			
			
		GoogleIAB.init( key );
		
		//key to have google iab listeners
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		// Run through Invoke after five seconds, so the query follows init and the listeners are
		// already attached.
		Invoke("initQueryInventory", 5.0f);
    }
	
	private void initQueryInventory()
	{
        GoogleIAB.queryInventory (allSkus);
    }
	
	private void billingSupportedEvent()
	{
        Debug.Log("Renlatia billingSupportedEvent");
	}
	
	
	private void billingNotSupportedEvent( string error )
	{
        Debug.Log("Renlatia billingNotSupportedEvent: " + error);
	}

	/// <summary>
	/// An id can match at most one block; ids not checked here still reach the final else and are
	/// consumed.
	/// </summary>
	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
        Debug.Log("Renlatia purchased Item=" + purchase.productId);
        if (purchase.productId == "com.ralvitro.farmingtractorsimulator2018.noads")
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            PlayerPrefs.SetString("NoAds", "true");
            MenuPageHandler.Instance.CheckForButtonVisibilities();
        }

        if (purchase.productId == "com.ralvitro.farmingtractorsimulator2018.unlockalllevels")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            MenuPageHandler.Instance.CheckForButtonVisibilities();
        }

        if (purchase.productId == "com.ralvitro.farmingtractorsimulator2018.unlockalllevelsandallvechiles")
        {
            PlayerPrefs.SetInt(GlobalVariables.sUnlockAllVehicles, 1);
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            MenuPageHandler.Instance.CheckForButtonVisibilities();
        }

        // The else of this last check does the consuming, so noads, both level unlocks and the
        // coin packs are consumed, while unlockallvehicles stays owned.
        if (purchase.productId == "com.ralvitro.farmingtractorsimulator2018.unlockallvehicles")
        {
            PlayerPrefs.SetInt(GlobalVariables.sUnlockAllVehicles, 1);

            // Outside the main menu, VehicleSelectionManager.Instance must exist in the current
            // scene.
            if (GlobalVariables.mGameScene == eCURRENTSCENE.MAIN_MENU)
            {
                MenuPageHandler.Instance.CheckForButtonVisibilities();
            }
            else
            {
                VehicleSelectionManager.Instance.OnUnloackAllvehiclesClick();
            }
        }
        else
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }
    }
	
	
	private void purchaseFailedEvent( string error, int response )
	{
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // Querying again lets queryInventorySucceededEvent find and consume anything left owned.
        GoogleIAB.queryInventory(allSkus);
    }
	
	private void queryInventoryFailedEvent( string error )
	{
	}

    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        storeProducts = skus;

        // Every owned purchase found is consumed, so a coin pack bought but not yet consumed is
        // credited when the consume-success handler runs.
        foreach (GooglePurchase purchasess in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + purchasess.productId);
            GoogleIAB.consumeProduct(purchasess.productId);
        }

        foreach (GoogleSkuInfo prices in skus)
        {
            // Prices are saved as the store's display strings, keyed by product id.
            PlayerPrefs.SetString(prices.productId, prices.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(prices.productId) + " " + prices.productId);
        }
    }

    // the Product is consumed in Google book keepeing
    private void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        // Products from index 5 on match no branch and add no coins.
        if (purchase.productId == allSkus[0])
        {
            InappValues(GlobalVariables.iBuy1Cost);
        }

        else if (purchase.productId == allSkus[1])
        {
            InappValues(GlobalVariables.iBuy2Cost);
        }

        else if (purchase.productId == allSkus[2])
        {
            InappValues(GlobalVariables.iBuy3Cost);
        }

        else if (purchase.productId == allSkus[3])
        {
            InappValues(GlobalVariables.iBuy4Cost);
        }

        else if (purchase.productId == allSkus[4])
        {
            InappValues(GlobalVariables.iBuy5Cost);
        }
    }


	private void consumePurchaseFailedEvent( string error )
	{
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

    /// <summary>
    /// Adds values to the saved coin count, e.g. 100 saved plus a 500 pack gives 600, then in game
    /// refreshes the coin display and passes "UnityBackButton" to OnButtonClick; in vehicle
    /// selection only the back button is passed.
    /// </summary>
    private void InappValues(int values)
    {
        int currentDiamonds = PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
        currentDiamonds += values;
        PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, currentDiamonds);

        if (GlobalVariables.mGameScene == eCURRENTSCENE.INGAME)
        {
            GamePlayManager.Instance.setCoinsData();
            GamePlayManager.Instance.OnButtonClick("UnityBackButton");
        }
        else if(GlobalVariables.mGameScene == eCURRENTSCENE.VEHICLESELECTION)
        {
            VehicleSelectionManager.Instance.OnButtonClick("UnityBackButton");
        }
        
    }
}
