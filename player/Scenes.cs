// The scenes, built from the game's real classes with their serialized fields set as the Unity
// scenes would set them. Textures, sprites, clips and materials are blank placeholders; each button
// gets its own screen rectangle for picking.
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder creates its scene's objects from nothing, and the builders share only the cell
/// counter. The services made in Intro are kept across later loads, so later scenes reach them
/// through the static instance fields those scripts set in Awake.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Slot of the next button's picking rectangle, ten to a row: slot 12 gets x = 20 + 2 × 125 =
    /// 270 and y = 20 + 1 × 60 = 80, size 110 × 45, so neighbours sit 15 apart across and down.
    /// Menu and VehicleSelection set it back to 0, so each scene starts again at the top-left.
    /// Intro and Game add no buttons.
    /// </summary>
    static int cell;

    /// <summary>
    /// The keys are the names the game's scripts load, such as LoadingScene from IntroSceneManager,
    /// and MenuScene, which LoadingSceneManager loads through GlobalVariables.sSceneToBeLoaded.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["IntroScene"] = Intro;
        Engine.scenes["LoadingScene"] = () => Make("Loading").AddComponent<LoadingSceneManager>();
        Engine.scenes["MenuScene"] = Menu;
        Engine.scenes["VehicleSelectionPage"] = VehicleSelection;
        Engine.scenes["GameScene"] = Game;
    }

    /// <summary>
    /// Parent is set before the active state, and a null parent leaves the object at the scene
    /// root; an object made with active false stays hidden until a script activates it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static GameObject At(string name, float x, float y, float z)
    {
        var g = Make(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Buttons start inactive by default because their page's ButtonAnims shows them with
    /// CallAllAnims; pass active true for a button that belongs to no page. Each call takes the
    /// next cell, so a button's rectangle depends on the order of calls within the scene.
    /// </summary>
    static GameObject Button(string name, GameObject parent, bool active = false)
    {
        var g = Make(name, parent, active);
        g.AddComponent<Collider>().screenRect = new Rect(20 + cell % 10 * 125, 20 + cell / 10 * 60, 110, 45);
        cell++;
        return g;
    }

    /// <summary>
    /// Menu buttons also get a GUITexture named after the button and a GUISizeHandler, so a field
    /// such as _SignInToggleButton can take the GUITexture of one of them.
    /// </summary>
    static GameObject GuiButton(string name, GameObject parent = null)
    {
        var g = Button(name, parent);
        g.AddComponent<GUITexture>().texture = new Texture2D(256, 128) { name = name };
        g.AddComponent<GUISizeHandler>();
        return g;
    }

    static TextMesh Label(string name, GameObject parent) => Make(name, parent).AddComponent<TextMesh>();

    /// <summary>
    /// Makes one new object per name, named after it, in the given order, so the printed sprite
    /// names show which art is on screen: Art&lt;Sprite&gt;("A", "B") gives sprite A, then sprite
    /// B.
    /// </summary>
    static T[] Art<T>(params string[] names) where T : Object, new() => names.Select(n => new T { name = n }).ToArray();

    /// <summary>
    /// fields holds name, value pairs. Each name is looked up among T's instance fields, public or
    /// not, so private serialized fields can be set. Names must match the class exactly, odd
    /// spellings included. A misspelt name makes GetField return null and SetValue throw, a value
    /// of the wrong type makes SetValue throw, and an odd count runs past the array at fields[i +
    /// 1].
    /// </summary>
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }

    /// <summary>
    /// With no buttons the page gets an empty array, so showing or hiding it changes nothing.
    /// </summary>
    static ButtonAnims Page(GameObject root, params GameObject[] buttons) => Add<ButtonAnims>(root, "_Buttons", buttons);

    static void Intro()
    {
        var services = Make("Services");
        // Kept across scene loads so that its singletons stay reachable from every later scene;
        // the Intro object made at the end is not kept.
        Object.DontDestroyOnLoad(services);
        services.AddComponent<InAppPurchaseManager>();
        Add<NativePopUp>(services, "Caption1", "Unlock All Levels", "Content1", "Unlock every level now?",
            "Caption2", "Unlock All Vehicles", "Content2", "Unlock every vehicle now?");
        services.AddComponent<MNUseExample>();
        // The AudioSource is added inline on the same object, so it exists before SoundsManager's
        // _Source is set to it.
        Add<SoundsManager>(services, "_Source", services.AddComponent<AudioSource>(), "_ButtonClick", new AudioClip { name = "ButtonClick" },
            "_ShutterClose", new AudioClip { name = "ShutterClose" }, "_ShutterOpen", new AudioClip { name = "ShutterOpen" });
        services.AddComponent<AdsManager>();
        services.AddComponent<AchievementsHandler>();
        Add<GameConfigs2015>(services, "_FeedbackEmail", "feedback@example.com");
        Add<gameConfigs>(services, "shareIconLink", "https://example.com/farm-tractor", "gameName", "Farm Tractor",
            "description", "Drive tractors and harvesters on your own farm.");
        services.AddComponent<PlusButtonsAPIExample>();
        services.AddComponent<Analytics>();
        // Added after every service is in place; its Start records the launch and loads
        // LoadingScene.
        Make("Intro").AddComponent<IntroSceneManager>();
    }

    static void Menu()
    {
        // Starts this scene's picking grid from slot 0.
        cell = 0;
        var camera = At("Main Camera", 0, 8, -30);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var swipeCamera = Make("SwipeCamera");
        swipeCamera.AddComponent<Camera>();
        Add<iTweenPath>(Make("TractorPath"), "pathName", "TractorPath",
            "nodes", new[] { new Vector3(-20, 0, 10), new Vector3(-5, 0, 4), new Vector3(0, 0, 0) });
        var titleTractor = At("TitleTractor", -30, 0, 10);
        var board = At("TractorWithBoard", -15, 0, 0);

        var menu = Make("MenuButtons");
        // Indexes used below: 5 SignIn, 8 RemoveAds, 9 DailyBonus; reordering this list changes
        // which button those fields get.
        var buttons = new[] { "Play", "Store", "Settings", "LeaderBoard", "Achievements", "SignIn", "Shop", "MoreGames", "RemoveAds", "DailyBonus", "Share" }
            .Select(n => GuiButton(n, menu)).ToArray();
        // The price label is a child of the RemoveAds button, so it shows and hides with it.
        var removeAdsPrice = Label("RemoveAdsPrice", buttons[8]);

        // The store, level, settings and mode pages start inactive; MenuPageHandler gets each
        // page's root and its ButtonAnims below.
        var store = Make("StorePage", null, false);
        // Indexes used below: 1 NoAdsPurchase, 2 AllVehicles, 3 AllVehiclesAndLevels.
        var storeButtons = new[] { "Back", "NoAdsPurchase", "AllVehicles", "AllVehiclesAndLevels" }.Select(n => Button(n, store)).ToArray();
        var noAdsCost = Label("NoAdsPrice", storeButtons[1]);
        var allVehiclesCost = Label("AllVehiclesPrice", storeButtons[2]);
        var allCost = Label("AllVehiclesAndLevelsPrice", storeButtons[3]);

        var levels = Make("LevelPage", null, false);
        var levelButtons = new[] { "Back", "LevelCollider", "UnlockAll" }.Select(n => Button(n, levels)).ToArray();
        var unlockAllPrice = Label("UnlockAllPrice", levelButtons[2]);
        var carousel = Make("LevelCarousel", levels);
        // One sprite per level, Level1 to Level15 while iTotalLevels is 15, all under the
        // carousel; the same array also becomes _SpritesToChangeOpacity.
        var levelSprites = Enumerable.Range(1, GlobalVariables.iTotalLevels).Select(i => Make("Level" + i, carousel).AddComponent<SpriteRenderer>()).ToArray();
        var swipe = carousel.AddComponent<SwipeControl>();
        // The carousel's objects are the level sprites' transforms, and its SwipeControl is the
        // same one MenuPageHandler gets as _sSwipeControl.
        Add<Example3DObjectCharacter>(carousel, "obj", levelSprites.Select(s => s.transform).ToArray(), "swipeCtrl", swipe, "minXPos", -7f, "maxXPos", 7f);

        var settings = Make("SettingsPage", null, false);
        var settingsButtons = new[] { "Back", "Sound", "CreditsButton", "PromoCode" }.Select(n => Button(n, settings)).ToArray();
        var creditsText = Make("CreditsText", settings);
        // dragObj is the credits object itself, so ScrollPopUpHandler works on the object it sits
        // on.
        Add<ScrollPopUpHandler>(creditsText, "dragObj", creditsText, "UpperLimit", 2f, "LowerLimit", -2f, "fScrollSpeed", 0.01f);

        var mode = Make("ModePage", null, false);
        // The exit pop-up is active, but its three buttons start inactive until its page is shown.
        var exit = Make("ExitPopUp");
        var dailyBonus = Make("DailyBonusPopUp", null, false);
        dailyBonus.AddComponent<PopUpEntryAnimation>();
        // Claim and Close are made active and have no page of their own, so they follow the
        // pop-up's active state, which PopUpEntryAnimation sets.
        Button("Claim", dailyBonus, true);
        Button("Close", dailyBonus, true);

        var handler = Make("MenuPageHandler");
        handler.AddComponent<MuteSound>();
        handler.AddComponent<UnityBackButton>();
        // allVehiclesCost and allCost go both into their own fields and into BuyPricesMesh, so
        // both fields point at the same two labels.
        Add<MenuPageHandler>(handler,
            "_DailyRewardsBtn", buttons[9], "_gTractorWithBoard", board,
            "_Wheels", new[] { Make("Wheel", board), Make("Wheel", board) },
            "_CameraFinalPos", At("CameraFinalPos", 0, 6, -20), "_TractorFinalPos", At("TractorFinalPos", 0, 0, 0),
            "_TRactorMenu", titleTractor, "_CameraMenu", camera,
            "_WheelForTitleTractor", new[] { Make("Wheel", titleTractor), Make("Wheel", titleTractor) },
            "_gSwipeCamera", swipeCamera, "_sSwipeControl", swipe, "_gCameraObj", camera,
            "_gSettings", settings, "_gStore", store, "_gLevels", levels, "_gMode", mode,
            "_UIMenu", Page(menu, buttons), "_UISettings", Page(settings, settingsButtons), "_UIStore", Page(store, storeButtons),
            "_UILevels", Page(levels, levelButtons), "_UIMode", Page(mode, new[] { "Back", "Level", "FreeMode" }.Select(n => Button(n, mode)).ToArray()),
            "_UIExit", Page(exit, new[] { "Exit", "PlayOn", "FeedBack" }.Select(n => Button(n, exit)).ToArray()),
            "_UIDailyBonus", dailyBonus,
            "posMainCamera", At("MainCameraPos", 0, 6, -20).transform, "posTractorZoomOutCamera", At("ZoomOutCameraPos", 0, 10, -35).transform,
            "posTractorZoomInCamera", At("ZoomInCameraPos", 0, 4, -12).transform, "posTractorStart", At("TractorStart", -15, 0, 0).transform,
            "posTractorCenter", At("TractorCenter", 0, 0, 0).transform, "posTractorEnd", At("TractorEnd", 15, 0, 0).transform,
            "_SignInToggleButton", buttons[5].GetComponent<GUITexture>(), "_SignInButtons", new[] { new Texture2D(256, 128) { name = "SignedOut" }, new Texture2D(256, 128) { name = "SignedIn" } },
            "_CameraFadeTexture", new Texture2D(1, 1), "GreenTactor", Make("GreenTractor", board), "RedTractor", Make("RedTractor", board),
            "_progressBarShader", new Material { name = "CreditsProgress" }, "_CreditsButton", settingsButtons[2],
            "_SpritesToChangeOpacity", levelSprites, "_unlockAllVehiclesButton", storeButtons[2],
            "_UnloackAllLevelsButton_shop", storeButtons[3], "_UnloackAllLevelsButton_LevleSelect", levelButtons[2],
            "_RemoveAdsMenu", buttons[8], "_RemoveAdsStore", storeButtons[1],
            "_NoAdsCost", noAdsCost, "_AllVehiclesCost", allVehiclesCost, "_AllVehAndLevelCost", allCost,
            "BuyPricesMesh", new[] { removeAdsPrice, allVehiclesCost, allCost, unlockAllPrice },
            "_ratePopUP", Page(Make("RatePopUp")), "_LevelsUnlockPopUp", Make("LevelsUnlockPopUp", null, false));
    }

    static void VehicleSelection()
    {
        // Starts this scene's picking grid from slot 0.
        cell = 0;
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        var ui = Make("UI");
        // These buttons belong to no page, so each one is made active.
        var arrows = new[] { "Next", "Prev", "NextUpgrade", "PrevUpgrade" }.Select(n => Button(n, ui, true)).ToArray();
        var buy = Button("Buy", ui, true);
        buy.AddComponent<SpriteRenderer>();
        // ShopButton, plus, Play and Back go into no field of VehicleSelectionManager.
        foreach (var name in new[] { "ShopButton", "plus", "Play", "Back" }) Button(name, ui, true);
        var unlockAll = Button("UnlockAllVehicles", ui, true);
        var purchaseBase = Make("PurchaseBase", ui);
        var categories = Make("Categories");
        // One category icon each, in the same category order as the models below.
        var icons = new[] { "Tractor_spr", "MiniTruck_spr", "Plower_spr", "Seeder_spr", "Trailer_spr", "Wheat_spr", "Corn_spr" }
            .Select(n => Button(n, categories, true).AddComponent<SpriteRenderer>()).ToArray();
        // Twenty models in category order: 3 Tractor, 2 MiniTruck and 3 of each of the rest,
        // matching the mi_Total counts below. Each name takes its position plus one, so the first
        // Plower is Plower6 and the last model is CornHarvester20. Only index 0, Tractor1, starts
        // active.
        var models = new[] { "Tractor", "Tractor", "Tractor", "MiniTruck", "MiniTruck", "Plower", "Plower", "Plower", "Seeder", "Seeder", "Seeder",
            "Trailer", "Trailer", "Trailer", "WheatHarvester", "WheatHarvester", "WheatHarvester", "CornHarvester", "CornHarvester", "CornHarvester" }
            .Select((n, i) => Make(n + (i + 1), null, i == 0)).ToArray();
        var shutter = Make("Shutter");
        shutter.transform.localPosition = new Vector3(0, 7.6f, 0);
        var videoCanvas = Make("VideoCanvas", null, false);
        // A UI Button, so that its onClick can call the manager's Add500Coins_Video, hooked up at
        // the end of this method.
        var video = Button("Add500Coins_Video", videoCanvas, true).AddComponent<UnityEngine.UI.Button>();
        var shop = Make("ShopPage");
        var packs = new[] { "MiniPack", "BoosterPack", "SuperPack", "ProPack", "MegaPack" }.Select(n => Button(n, shop)).ToArray();
        // Must run before the GetComponent<ButtonAnims> below, which hands this page to the
        // manager; Close joins the five packs on the page.
        Page(shop, packs.Concat(new[] { Button("Close", shop) }).ToArray());
        // Each pack gets its own price label in pack order, so label i shows the price of
        // InAppPurchaseManager.allSkus[i].
        var shopText = Add<ShopPageChangeText>(shop, "_CoinPackPrices", packs.Select(p => p.AddComponent<TextMesh>()).ToArray());
        for (int i = 0; i < packs.Length; i++)
        {
            // A fresh copy on each pass is needed because the lambda captures the variable.
            // Capturing i itself would leave every button calling OnCoinPackClick(5) after the
            // loop, one past the five packs.
            int pack = i;
            packs[i].AddComponent<UnityEngine.UI.Button>().onClick.AddListener(() => shopText.OnCoinPackClick(pack));
        }
        var titles = Art<Sprite>("Tractors", "Mini Trucks", "Plowers", "Seeders", "Trailers", "Wheat Harvesters", "Corn Harvesters");
        var title = Make("Title", ui).AddComponent<SpriteRenderer>();
        // The first title matches the only active model, Tractor1.
        title.sprite = titles[0];

        var manager = Make("VehicleSelectionManager");
        manager.AddComponent<UnityBackButton>();
        // Add returns the new manager, so its Add500Coins_Video is bound as the video listener in
        // the same statement, after all its fields are set.
        video.onClick.AddListener(Add<VehicleSelectionManager>(manager,
            "Videos_5", Make("Videos_5", ui), "VideoCanvas", videoCanvas, "_CameraFadeTexture", new Texture2D(1, 1), "_Camera", camera.AddComponent<Camera>(),
            "mi_TotalTractor", 3, "mi_TotalMiniTruck", 2, "mi_TotalPlower", 3, "mi_TotalSeeder", 3,
            "mi_TotalHarvester_Wheat", 3, "mi_TotalHarvester_Corn", 3, "mi_TotalTrailor", 3,
            "g_SelectedObj", models, "g_Shutter", shutter,
            "g_NextButton", arrows[0], "g_PrevButton", arrows[1], "g_NextToolButton", arrows[2], "g_PrevToolButton", arrows[3], "g_BuyButton", buy,
            "i_CoinsForTractor2", 1000, "i_CoinsForTractor3", 2000, "i_CoinsForMiniTruck2", 1500,
            "i_CoinsForPlower2", 500, "i_CoinsForPlower3", 6000, "i_CoinsForSeeder2", 800, "i_CoinsForSeeder3", 6500,
            "i_CoinsForTrailor2", 600, "i_CoinsForTrailor3", 7000, "i_CoinsForWheatHarvester2", 3000, "i_CoinsForWheatHarvester3", 8000,
            "i_CoinsForCornHarvester2", 3500, "i_CoinsForCornHarvester3", 9000,
            "_SpriteForBuyButton", Art<Sprite>("BuyButton", "EquipButton"), "_Tick", Make("Tick", ui),
            "scr_ShopPage", shop.GetComponent<ButtonAnims>(), "scr_VehicleSelectionUI", Make("VehicleSelectionUI"),
            "scr_VehicleSelectionSprite", categories, "_VehicleSelectionSprites", icons,
            "_UI", ui, "_VehicleUnlockPopUp", Make("VehicleUnlockPopUp", null, false),
            "_PurchaseBase", purchaseBase, "_CoinReq", Make("CoinsRequired", purchaseBase).AddComponent<SpriteRenderer>(),
            "_costSpr", Art<Sprite>("Cost", "HighCost"), "_Title", title, "_TitleArray", titles,
            "_gCoinCount", Label("Coins", ui), "_unlockAllVehiclesButton", unlockAll).Add500Coins_Video);
    }

    static void Game()
    {
        var manager = Make("GamePlayManager");
        manager.AddComponent<UnityBackButton>();
        // The back key reaches GamePlayManager.OnButtonClick through the UnityBackButton on this
        // same object, and that hides the shop page made inactive here.
        Add<GamePlayManager>(manager, "_CoinCount", Label("Coins", manager), "_ShopPage", Make("ShopPage", null, false));
    }
}
