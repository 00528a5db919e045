using System.Linq;
using UnityEngine;
using Xunit;

public class PurchaseTests : World
{
    /// <summary>
    /// Counts inventory queries so far, so a test can measure how many queries one action added.
    /// </summary>
    static int Queries => Engine.printed.Count(l => l == "billing: queryInventory");

    [Fact]
    public void Store_buttons_start_purchases_that_unlock_only_when_paid()
    {
        ToMenu();
        Do("tap Store", "wait 3");
        // The store page lists Back plus one button per purchasable SKU; the order is the one the
        // tappable objects report.
        Assert.Equal(new[] { "Back", "NoAdsPurchase", "AllVehicles", "AllVehiclesAndLevels" }, Buttons);
        int queries = Queries;
        // None of these SKUs is paid yet, so all three requests fail. Each tap still prints its
        // purchaseProduct line (SKUs 6, 7 and 5) and adds one inventory query.
        Do("tap AllVehicles", "tap AllVehiclesAndLevels", "tap NoAdsPurchase", "wait 0.1");
        Assert.True(new[] { 6, 7, 5 }.All(i => Printed("billing: purchaseProduct " + Sku(i))));
        Assert.Equal(queries + 3, Queries);
        // A failed purchase stores nothing and leaves all four buttons in place.
        Assert.Equal("", PlayerPrefs.GetString("NoAds"));
        Assert.Equal(4, Buttons.Length);
        GoogleIAB.paidForTest.Add(Sku(5));
        Do("tap NoAdsPurchase", "wait 0.1");
        Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
        Assert.DoesNotContain("NoAdsPurchase", Buttons);
        // After the NoAds purchase, the menu no longer offers RemoveAds.
        Do("tap Back", "wait 4");
        Assert.Contains("Play", Buttons);
        Assert.DoesNotContain("RemoveAds", Buttons);
    }

    [Fact]
    public void RemoveAds_on_the_menu_and_UnlockAll_on_the_level_page_start_their_purchases()
    {
        ToMenu();
        Do("tap RemoveAds");
        Assert.True(Printed("billing: purchaseProduct " + Sku(5)));
        // UnlockAll lives on the level page, so the test walks there through Play and Level first.
        Do("tap Play", "wait 3", "tap Level", "wait 7", "tap UnlockAll");
        Assert.True(Printed("billing: purchaseProduct " + Sku(8)));
    }

    [Theory]
    [InlineData(5, "NoAdsPurchase", 1, 0)]
    [InlineData(6, "AllVehicles", 1, 1)]
    [InlineData(7, "AllVehiclesAndLevels", 15, 1)]
    [InlineData(8, "UnlockAll", 15, 0)]
    public void Each_paid_SKU_on_the_menu_stores_its_unlock_and_hides_its_button(int sku, string button, int levels, int allVehicles)
    {
        // The purchase is started directly on the menu. For example, SKU 7 sets 15 unlocked levels
        // and the all-vehicles flag, while only SKU 5 writes both NoAds keys.
        ToMenu();
        GoogleIAB.paidForTest.Add(Sku(sku));
        GoogleIAB.purchaseProduct(Sku(sku));
        Do("wait 0.1");
        Assert.Equal(levels, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
        Assert.Equal(allVehicles, PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles));
        Assert.Equal(sku == 5 ? "true" : "", PlayerPrefs.GetString("NoAds"));
        Assert.Equal(sku == 5 ? "true" : "", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        Assert.False(Get<Transform>(button).gameObject.activeSelf);
        // Every SKU here except 6 is consumed after purchase.
        Assert.Equal(sku != 6, Printed("billing: consumeProduct " + Sku(sku)));
        // The unlocks are applied while no vehicle selection page exists.
        Assert.Null(VehicleSelectionManager.Instance);
    }

    [Theory]
    [InlineData(0, "MiniPack", 1100)]
    [InlineData(1, "BoosterPack", 2600)]
    [InlineData(2, "SuperPack", 5100)]
    [InlineData(3, "ProPack", 10100)]
    [InlineData(4, "MegaPack", 25100)]
    public void Each_coin_pack_in_the_vehicle_selection_shop_credits_its_coins_and_closes_the_shop(int pack, string button, int coins)
    {
        // "plus" opens the coin shop. The expected totals include the 100 starting coins, so
        // MiniPack gives 100 + 1000 = 1100.
        ToVehicleSelection();
        Do("tap plus", "wait 1");
        GoogleIAB.paidForTest.Add(Sku(pack));
        Do("tap " + button, "wait 0.1");
        Assert.Equal(coins, Coins);
        Assert.Equal(coins.ToString(), Get<TextMesh>("Coins").text);
        Assert.DoesNotContain("Close", Buttons);
        // A paid pack is consumed, so it is not left owned.
        Assert.DoesNotContain(Sku(pack), GoogleIAB.ownedForTest);
    }

    [Fact]
    public void An_unpaid_coin_pack_leaves_the_shop_open_and_a_pack_bought_in_the_game_shows_there()
    {
        ToVehicleSelection();
        Do("tap plus", "wait 1");
        int queries = Queries;
        Do("tap MiniPack", "wait 0.1");
        // The click sound is printed right after the purchase request.
        int at = Engine.printed.IndexOf("billing: purchaseProduct " + Sku(0));
        Assert.Equal("sound: ButtonClick", Engine.printed[at + 1]);
        // The unpaid pack leaves the balance at the starting 100 and still costs one query.
        Assert.Equal((100, queries + 1), (Coins, Queries));
        Assert.Contains("Close", Buttons);
        // The level's own shop isn't in these files, so the purchase there is started directly.
        Do("tap Close", "wait 1", "tap Play", "wait 1");
        GoogleIAB.paidForTest.Add(Sku(0));
        GoogleIAB.purchaseProduct(Sku(0));
        Do("wait 0.1");
        // The pack bought in GameScene shows 100 + 1000 in that scene's coin text.
        Assert.Equal("1100", Get<TextMesh>("Coins").text);
    }

    [Fact]
    public void Billing_starts_queries_after_5_seconds_consumes_owned_items_and_stores_prices()
    {
        // These checks run before any wait, so billing setup happens during the launch itself.
        Assert.True(Printed("billing: init"));
        Assert.True(Printed("log: Renlatia billingSupportedEvent"));
        Assert.Equal("1|2|3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));
        GoogleIAB.ownedForTest.Add(Sku(1));
        GoogleIAB.pricesForTest[Sku(0)] = "$0.99";
        GoogleIAB.pricesForTest[Sku(5)] = "$1.99";
        // The first query comes between 4.5 s and 5.1 s after launch.
        Do("wait 4.5");
        Assert.Equal(0, Queries);
        Do("wait 0.6");
        Assert.Equal(1, Queries);
        // The owned BoosterPack is consumed by that query and credited: 100 + 2500 = 2600.
        Assert.Equal(2600, Coins);
        Assert.Equal("$1.99", PlayerPrefs.GetString(Sku(5)));
        // One store product for each of the two SKUs that were given a price.
        Assert.Equal(2, InAppPurchaseManager.storeProducts.Count);
        // The relaunch keeps the stored prices, so the menu and shop show them. MiniPack shows its
        // price, while BoosterPack has none and falls back to "Buy".
        Relaunch();
        Assert.Equal("$1.99", Get<TextMesh>("RemoveAdsPrice").text);
        ToVehicleSelection();
        Do("tap plus");
        Assert.Equal(("$0.99", "Buy"), (Get<TextMesh>("MiniPack").text, Get<TextMesh>("BoosterPack").text));
    }

    [Theory]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_5Levels, "TotalUnlockedLevels", 5, true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_5Levels, "TotalUnlockedLevels", 4, false)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_AllLevels, "TotalUnlockedLevels", 14, false)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_AllLevels, "TotalUnlockedLevels", 15, true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_Vehicles, "EnabledMiniTruckString", "11", false)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_Vehicles, "EnabledTractorsString", "111", true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_Plowers, "EnabledPlowersString", "111", true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_Seeders, "EnabledSeedersString", "101", false)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_Trailers, "EnabledTrailorString", "111", true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_WheatHarvesters, "EnabledWheatHarvesterString", "111", true)]
    [InlineData(eACHIEVEMENT_TAGS.Unlock_CornHarvesters, "EnabledCornHarvesterString", "111", true)]
    public void Achievements_unlock_when_their_condition_is_met(eACHIEVEMENT_TAGS tag, string key, object value, bool met)
    {
        // The other vehicle strings are preset with a model still locked, so only the key under
        // test can complete the condition. For example, Tractors "111" meets Unlock_Vehicles
        // because MiniTruck is already "11".
        Engine.prefs["EnabledMiniTruckString"] = "11";
        Engine.prefs["EnabledTractorsString"] = "110";
        Engine.prefs[key] = value;
        AchievementsHandler.Instance.CheckForAchievements(tag);
        Assert.Equal(met, Printed("play games: unlock achievement " + tag));
    }
}
