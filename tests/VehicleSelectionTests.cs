/*
 * Tests the vehicle selection page: browsing models by category and with Next and Prev, buying
 * with coins, equipping, the all-vehicles offer and purchase, and leaving for the game or the
 * menu. State is seeded through Relaunch with preset PlayerPrefs and then driven by tap, key and
 * wait commands. Private manager fields are read by reflection. The 1.6 s waits let each model
 * change finish before the next check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VehicleSelectionTests : World
{
    /// <summary>
    /// The category button names, in the order that the starts and titles arrays below index them.
    /// </summary>
    static readonly string[] Categories = { "Tractor_spr", "MiniTruck_spr", "Plower_spr", "Seeder_spr", "Trailer_spr", "Wheat_spr", "Corn_spr" };

    /// <summary>
    /// Reads the private index of the shown model, counted across all categories.
    /// </summary>
    static int CurrentTool => (int)Field(VehicleSelectionManager.Instance, "i_CurrentTool");

    /// <summary>
    /// Names the sprite an object shows, which is how titles and cost badges are told apart.
    /// </summary>
    static string Sprite(string objectName) => Get<SpriteRenderer>(objectName).sprite.name;

    [Fact]
    public void It_starts_with_each_first_model_unlocked_the_coins_shown_the_viewport_fitted_and_a_fade_in()
    {
        Do("wait 10", "tap Play", "wait 3", "tap FreeMode", "wait 1.1");
        Assert.Equal("VehicleSelectionPage", Engine.loadedLevel);
        // Partway into the page the fade overlay is still mostly opaque; one second later it is
        // gone.
        Assert.InRange(Get<GUITexture>("iTween Camera Fade").color.a, 0.5f, 1f);
        Do("wait 1");
        Assert.Equal(0f, Get<GUITexture>("iTween Camera Fade").color.a);
        // Each category string marks its models with "1" for unlocked and "0" for locked. Only the
        // first model starts unlocked, and MiniTruck has two models.
        Assert.Equal(new[] { "100", "10", "100", "100", "100", "100", "100" },
            new[] { "Tractors", "MiniTruck", "Plowers", "Seeders", "Trailor", "WheatHarvester", "CornHarvester" }.Select(k => PlayerPrefs.GetString("Enabled" + k + "String")));
        Assert.Equal("100", Get<TextMesh>("Coins").text);
        Assert.Contains("UnEquip", Buttons);
        var rect = Camera.main.rect;
        // The values are rounded to 4 places so that float noise does not break the comparison.
        Assert.Equal((0f, -0.0556f, 1.1111f), (rect.x, (float)System.Math.Round(rect.y, 4), (float)System.Math.Round(rect.height, 4)));
    }

    [Theory]
    [InlineData(2, 3, 0, true)]
    [InlineData(1, 3, 0, false)]
    [InlineData(2, 2, 0, false)]
    [InlineData(2, 3, 1, false)]
    public void Every_third_visit_with_more_than_2_levels_offers_all_vehicles(int visitsBefore, int levels, int allVehicles, bool offers)
    {
        // The visit counter is preset along with the unlocked levels and the all-vehicles flag.
        // Only case (2, 3, 0) makes a third counted visit with more than 2 levels and no flag.
        Relaunch("Farming_VehicleSelectionPage", visitsBefore, GlobalVariables.sTotalUnlockedLevels, levels, GlobalVariables.sUnlockAllVehicles, allVehicles);
        ToVehicleSelection();
        // With 2 or fewer levels, the visit is not counted at all.
        Assert.Equal(levels > 2 ? visitsBefore + 1 : visitsBefore, PlayerPrefs.GetInt("Farming_VehicleSelectionPage"));
        Assert.Equal(offers, Dialog == "dialog: Unlock All Vehicles | Unlock every vehicle now? [YES/NO]");
        // YES is answered in every case. The purchase is expected only when the dialog was
        // actually offered.
        Do("answer YES", "wait 0.1");
        Assert.Equal(offers, Printed("billing: purchaseProduct " + Sku(6)));
    }

    [Fact]
    public void Next_Prev_and_the_category_buttons_change_the_model_behind_the_shutter()
    {
        ToVehicleSelection();
        // At 0.4 s the old model is still shown; by 1.6 s the new one has replaced it.
        Do("tap Next", "wait 0.4");
        Assert.True(Get<Transform>("Tractor1").gameObject.activeSelf);
        Do("wait 1.2");
        Assert.Equal(1, CurrentTool);
        Assert.True(Get<Transform>("Tractor2").gameObject.activeSelf);
        Assert.False(Get<Transform>("Tractor1").gameObject.activeSelf);
        Do("tap Prev", "wait 1.6");
        Assert.Equal(0, CurrentTool);
        Do("tap Plower_spr", "wait 1.6", "tap Next", "wait 1.6");
        // The second plower is locked and shows Buy with the normal cost badge. The third plower
        // shows the HighCost badge.
        Assert.Equal(("Plowers", "Buy", "Cost"), (Sprite("Title"), Buttons.Intersect(new[] { "Buy", "Equip", "UnEquip" }).Single(), Sprite("CoinsRequired")));
        Do("tap Next", "wait 1.6");
        Assert.Equal("HighCost", Sprite("CoinsRequired"));
        // Only the current category, Plower at index 2, is drawn fully opaque.
        Assert.Equal(new[] { .5f, .5f, 1f, .5f, .5f, .5f, .5f }, Categories.Select(c => Get<SpriteRenderer>(c).color.a));
    }

    [Fact]
    public void Each_category_button_goes_to_its_first_model_and_Next_stops_at_the_last()
    {
        ToVehicleSelection();
        // The first model index of each category, matched to Categories by position.
        var starts = new[] { 0, 3, 5, 8, 11, 14, 17 };
        var titles = new[] { "Tractors", "Mini Trucks", "Plowers", "Seeders", "Trailers", "Wheat Harvesters", "Corn Harvesters" };
        // Tractor comes last because the page already opens on it.
        foreach (var i in new[] { 1, 2, 3, 4, 5, 6, 0 })
        {
            Do("tap " + Categories[i], "wait 1.6");
            Assert.Equal((starts[i], titles[i]), (CurrentTool, Sprite("Title")));
            Assert.Contains("UnEquip", Buttons);
        }
        // Corn starts at 17, so two Next taps reach its last model, 19, and Next is then hidden.
        Do("tap Corn_spr", "wait 1.6", "tap Next", "wait 1.6", "tap Next", "wait 1.6");
        Assert.Equal(19, CurrentTool);
        Assert.DoesNotContain("Next", Buttons);
        Assert.Contains("Prev", Buttons);
    }

    [Fact]
    public void Buy_with_enough_coins_unlocks_and_equips_and_with_too_few_opens_the_shop()
    {
        // Starts with 1000 coins. The second plower costs 500 and leaves 500, which is too little
        // for the third.
        Relaunch(GlobalVariables.sCoinsAvaliable, 1000);
        ToVehicleSelection();
        Do("tap Plower_spr", "wait 1.6", "tap Next", "wait 1.6", "tap Buy");
        Assert.Equal(500, Coins);
        Assert.Equal("500", Get<TextMesh>("Coins").text);
        Assert.Equal("110", PlayerPrefs.GetString("EnabledPlowersString"));
        Assert.Contains("UnEquip", Buttons);
        Do("tap Next", "wait 1.6", "tap Buy", "wait 1");
        Assert.Equal(500, Coins);
        // Without stored prices, the pack label falls back to "Buy".
        Assert.Equal("Buy", Get<TextMesh>("MegaPack").text);
        Assert.Contains("Close", Buttons);
        // The category buttons are not tappable while the shop is open, and Close brings them
        // back.
        Assert.DoesNotContain("Corn_spr", Buttons);
        Do("tap Close");
        Assert.DoesNotContain("Close", Buttons);
        Assert.Contains("Corn_spr", Buttons);
        Assert.True(Engine.objects.Last(o => o.name == "VehicleSelectionUI").activeSelf);
    }

    [Fact]
    public void Equip_and_UnEquip_choose_the_model_key_A_unlocks_the_second_tractor_and_a_video_adds_500_coins()
    {
        ToVehicleSelection();
        // UnEquip on the default tractor leaves it equipped.
        Do("tap UnEquip");
        Assert.Contains("UnEquip", Buttons);
        // Key A unlocks the second tractor, which turns the tractor string into "110".
        Do("key A");
        Assert.Equal("110", PlayerPrefs.GetString("EnabledTractorsString"));
        Do("tap Next", "wait 1.6", "tap Equip");
        Assert.Equal(1, (int)Field(VehicleSelectionManager.Instance, "i_SelectedTractor"));
        Assert.Contains("UnEquip", Buttons);
        Do("tap UnEquip");
        Assert.Equal(0, (int)Field(VehicleSelectionManager.Instance, "i_SelectedTractor"));
        Assert.Contains("Equip", Buttons);
        // The video reward adds 500 to the starting 100.
        Do("tap Add500Coins_Video");
        Assert.Equal(600, Coins);
        Assert.Equal("600", Get<TextMesh>("Coins").text);
    }

    [Fact]
    public void UnlockAllVehicles_asks_for_the_purchase_and_a_paid_one_unlocks_every_model()
    {
        ToVehicleSelection();
        Do("tap UnlockAllVehicles", "wait 0.1");
        Assert.True(Printed("billing: purchaseProduct " + Sku(6)));
        // The unpaid request unlocks nothing.
        Assert.Equal("100", PlayerPrefs.GetString("EnabledPlowersString"));
        GoogleIAB.paidForTest.Add(Sku(6));
        Do("tap UnlockAllVehicles", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles));
        Assert.Equal("11", PlayerPrefs.GetString("EnabledMiniTruckString"));
        Assert.Equal("111", PlayerPrefs.GetString("EnabledCornHarvesterString"));
        Assert.DoesNotContain("UnlockAllVehicles", Buttons);
        Assert.True(Printed("play games: unlock achievement Unlock_Vehicles"));
    }

    [Theory]
    [InlineData("110", 0)]
    [InlineData("111", 1)]
    public void The_all_vehicles_flag_is_set_only_when_every_model_is_unlocked(string corn, int flag)
    {
        // Every category except corn is full, so the corn string alone decides the flag.
        Relaunch("EnabledTractorsString", "111", "EnabledMiniTruckString", "11", "EnabledPlowersString", "111", "EnabledSeedersString", "111",
            "EnabledTrailorString", "111", "EnabledWheatHarvesterString", "111", "EnabledCornHarvesterString", corn);
        ToVehicleSelection();
        Assert.Equal(flag, PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles));
        Assert.Equal(flag == 0, Buttons.Contains("UnlockAllVehicles"));
    }

    [Fact]
    public void Play_takes_the_chosen_models_to_the_game_and_Back_returns_to_the_menu_without_the_intro()
    {
        ToVehicleSelection();
        // The second tractor is unlocked with key A and equipped before Play, so the game receives
        // tractor ID 1.
        Do("key A", "tap Next", "wait 1.6", "tap Equip", "tap Play", "wait 0.6");
        Assert.Equal("GameScene", Engine.loadedLevel);
        Assert.Equal(1, GlobalVariables.iTractorID);
        Assert.Equal(eCURRENTSCENE.INGAME, GlobalVariables.mGameScene);
        // Reloading the page directly shows that the equipped model is kept.
        Engine.LoadNow("VehicleSelectionPage");
        Do("wait 1");
        Assert.Equal(1, (int)Field(VehicleSelectionManager.Instance, "i_SelectedTractor"));
        Do("tap Back", "wait 0.6");
        Assert.Equal("MenuScene", Engine.loadedLevel);
        // The menu camera is already at its final position, and Play can be tapped after 1.5 s,
        // well before the 10 s that a launch needs.
        Assert.Equal(Get<Transform>("CameraFinalPos").position, Get<Transform>("Main Camera").position);
        Assert.Equal(1, PlayerPrefs.GetInt("GameEntryCount"));
        Do("wait 1.5");
        Assert.Contains("Play", Buttons);
    }
}
