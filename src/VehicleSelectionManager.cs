/*
 * Drives a vehicle garage screen where the player browses tool variants, buys them with stored
 * coins, equips one per category, and then starts a game or goes back to the menu. All variants
 * share one flat index, i_CurrentTool, split into seven category ranges: 0-2, 3-4, 5-7, 8-10,
 * 11-13, 14-16 and 17-19. Each category's unlock flags live in an int array that is mirrored to a
 * PlayerPrefs digit string. Taps are raycast to collider names and dispatched by OnButtonClick.
 * Every index change closes a shutter, refreshes the tag, title, icons and buy button while it is
 * shut, then reopens it, with touch disabled throughout.
 */
using UnityEngine;

public class VehicleSelectionManager : MonoBehaviour
{
    /// <summary>
    /// The buy button's GameObject is renamed to one of these three names, so the name-based
    /// dispatch in OnButtonClick sends its next tap to buy, equip or unequip.
    /// </summary>
    private const string _buyName = "Buy";
    private const string _equipName = "Equip";
    private const string _unEquipName = "UnEquip";

    /// <summary>
    /// While true, OnButtonClick only reacts to Close and UnityBackButton.
    /// MakeShopVisibleAfterDelay sets it after a delay, and the close path clears it.
    /// </summary>
    public bool isShopPage = false;

    /// <summary>
    /// Assigned in Awake to the newest instance, with no check for an existing one.
    /// </summary>
    public static VehicleSelectionManager Instance;

    public GameObject Videos_5;

    /// <summary>
    /// Category of the variant at i_CurrentTool, set by setSelectedTag. It decides which enabled
    /// array and which selection field the buy, equip and visibility code use.
    /// </summary>
    private eSelectedTool mTag;

    [SerializeField]
    private GameObject VideoCanvas;
    [SerializeField]
    private Texture2D _CameraFadeTexture;
    [SerializeField]
    private Camera _Camera;

    /// <summary>
    /// Per-category variant counts. Awake sums them into i_TotalTools, the bound used by forward
    /// navigation.
    /// </summary>
    [SerializeField]
    private int mi_TotalTractor;
    [SerializeField]
    private int mi_TotalMiniTruck;
    [SerializeField]
    private int mi_TotalPlower;
    [SerializeField]
    private int mi_TotalSeeder;
    [SerializeField]
    private int mi_TotalHarvester_Wheat;
    [SerializeField]
    private int mi_TotalHarvester_Corn;
    [SerializeField]
    private int mi_TotalTrailor;

    /// <summary>
    /// One object per flat index. OnClickChangeVehicle activates only the entry at i_CurrentTool.
    /// </summary>
    [SerializeField]
    private GameObject[] g_SelectedObj;
    [SerializeField]
    private GameObject g_Shutter;

    private int i_TotalTools;
    /// <summary>
    /// Flat index of the displayed variant. It starts at 0 and is changed only by the navigation
    /// handlers, each of which then runs a shutter cycle.
    /// </summary>
    private int i_CurrentTool;
    /// <summary>
    /// Equipped variant per category, stored as a slot within that category (0 is the first slot).
    /// These are copied to GlobalVariables when Play is pressed.
    /// </summary>
    private int i_SelectedTractor;
    private int i_SelectedMiniTruck;
    private int i_SelectedPlower;
    private int i_SelectedSeeder;
    private int i_SelectedCornHarvester;
    private int i_SelectedWheatHarvester;
    private int i_SelectedTrailor;

    [SerializeField]
    private GameObject g_NextButton;
    [SerializeField]
    private GameObject g_PrevButton;
    [SerializeField]
    private GameObject g_NextToolButton;
    [SerializeField]
    private GameObject g_PrevToolButton;
    [SerializeField]
    private GameObject g_BuyButton;

    /// <summary>
    /// Prices of the second and third variant of each category. First variants have no price field
    /// and cost 0.
    /// </summary>
    [SerializeField]
    private int i_CoinsForTractor2;
    [SerializeField]
    private int i_CoinsForTractor3;
    [SerializeField]
    private int i_CoinsForMiniTruck2;
    [SerializeField]
    private int i_CoinsForPlower2;
    [SerializeField]
    private int i_CoinsForPlower3;
    [SerializeField]
    private int i_CoinsForSeeder2;
    [SerializeField]
    private int i_CoinsForSeeder3;
    [SerializeField]
    private int i_CoinsForTrailor2;
    [SerializeField]
    private int i_CoinsForTrailor3;
    [SerializeField]
    private int i_CoinsForWheatHarvester2;
    [SerializeField]
    private int i_CoinsForWheatHarvester3;
    [SerializeField]
    private int i_CoinsForCornHarvester2;
    [SerializeField]
    private int i_CoinsForCornHarvester3;

    /// <summary>
    /// Cached coin balance. UpdateCoinCount reloads it from PlayerPrefs, and each purchase writes
    /// it back.
    /// </summary>
    private int i_AvalaiableCoin;

    /// <summary>
    /// Index 0 is the buy sprite; index 1 is shared by the equip and unequip states.
    /// </summary>
    [SerializeField]
    private Sprite[] _SpriteForBuyButton;
    [SerializeField]
    private GameObject _Tick;

    [SerializeField]
    [Space(10)]
    private ButtonAnims scr_ShopPage;
    [SerializeField]
    private GameObject scr_VehicleSelectionUI;
    [SerializeField]
    private GameObject scr_VehicleSelectionSprite;
    [SerializeField]
    private SpriteRenderer[] _VehicleSelectionSprites;
    [SerializeField]
    private GameObject _UI;
    [SerializeField]
    private GameObject _VehicleUnlockPopUp;

    private bool isUnlockPopup;
    private Camera _camera;

    /// <summary>
    /// Unlock flags per category, one int per variant (1 unlocked, 0 locked). They are parsed from,
    /// and written back to, the matching PlayerPrefs string.
    /// </summary>
    private int[] enabledTractorArray;
    private int[] enabledMiniTruckArray;
    private int[] enabledPlowersArray;
    private int[] enabledSeedersArray;
    private int[] enabledWheatHarvesterArray;
    private int[] enabledCornHarvesterArray;
    private int[] enabledTrailorArray;

    private RaycastHit _hit;
    private int reward;

    [SerializeField]
    private GameObject _PurchaseBase;
    [SerializeField]
    private SpriteRenderer _CoinReq;
    /// <summary>
    /// Two cost-badge sprites. SetTextForPurchase picks index 1 when the price is above 5000 and
    /// index 0 otherwise.
    /// </summary>
    [SerializeField]
    private Sprite[] _costSpr;
    [SerializeField]
    private SpriteRenderer _Title;
    [SerializeField]
    private Sprite[] _TitleArray;

    [Space(10)]
    [SerializeField]
    private TextMesh _gCoinCount;
    [SerializeField]
    private GameObject _unlockAllVehiclesButton;

    /// <summary>
    /// Cleared while the shutter animates or a scene is loading, so Update and OnButtonClick ignore
    /// taps until OnShutterOpenEnableTouch or the next scene runs.
    /// </summary>
    private bool isTouchEnabled = true;

    #region Singleton Implemenetation

    void Awake()
    {
        // The cached balance is loaded first, before any button code reads it.
        i_AvalaiableCoin = PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
        Instance = this;
        GlobalVariables.mGameScene = eCURRENTSCENE.VEHICLESELECTION;
        // If the inspector counts match the index ranges used below (3, 2, 3, 3, 3, 3, 3), the
        // total is 20.
        i_TotalTools = mi_TotalHarvester_Wheat + mi_TotalHarvester_Corn + mi_TotalPlower + mi_TotalMiniTruck + mi_TotalSeeder + mi_TotalTractor + mi_TotalTrailor;
        // Prefs defaults and enabled arrays must be loaded before the button calls below, because
        // SetButtonVisibility indexes those arrays.
        SetDataOnAwake();
        EnableNextAndPreviousButton();
        SetButtonVisibility();
        UpdateCoinCount();
    }

    #endregion

    #region Start Functions

    void Start()
    {
        // Adds a full-screen fade texture and fades from opaque to clear over 0.75 seconds. The
        // same fade object is reused by CameraFadeTo before a scene change.
        iTween.CameraFadeAdd(_CameraFadeTexture);
        iTween.CameraFadeFrom(1f, .75f);
        // The video canvas appears one second in, after the fade-in has finished.
        Invoke("DelayForVideoCanvas", 1f);
        ChangeFielOfView();
        CheckAllVehiclesAreEnabled();
        // If the unlock-all flag is already set, every array and string is forced to fully
        // unlocked so they agree with it.
        CheckLevelsAreUnlockedOnStart();
        CheckForLevelUnlockPopUP();
        // These achievement checks run on every visit, so unlocks made elsewhere are also counted.
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Vehicles);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Plowers);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Seeders);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_CornHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_WheatHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Trailers);
    }

    void DelayForVideoCanvas()
    {
            // The canvas stays hidden in IntroScene; anywhere else it is reshown after every
            // shutter cycle.
            if (Application.loadedLevelName != "IntroScene")
            {
                VideoCanvas.SetActive(true);
            }
    }

    void CheckForLevelUnlockPopUP()
    {
        // Visit counter kept in PlayerPrefs. It only advances when more than two levels are
        // unlocked.
        int levelCount = PlayerPrefs.GetInt("Farming_VehicleSelectionPage");

        if(PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) > 2)
            levelCount++;

        PlayerPrefs.SetInt("Farming_VehicleSelectionPage", levelCount);
        // Every third counted visit shows the native unlock-all prompt, unless everything is
        // already unlocked. For example, counter 5 becomes 6 and 6 % 3 == 0 shows it, while 7 and
        // 8 do not.
        if (levelCount % 3 == 0 && PlayerPrefs.GetInt (GlobalVariables.sUnlockAllVehicles) != 1 && PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >2) 
        {
            NativePopUp.myScript.UnLockAllChar();
        }
        
        // The in-scene popup is always reset to hidden and the main UI shown, whether or not the
        // native prompt appeared.
        isUnlockPopup = false;
        _VehicleUnlockPopUp.SetActive (false);
        _UI.SetActive (true);
    }

    void OnYesClick()
    {
        // Starts the in-app purchase for the sku at index 6, the same one the UnlockAllVehicles
        // button requests. The popup closes at once, without waiting for the purchase result.
        GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus[6]);
        CloseUnlockPopup ();
    }

    void OnNoclick()
    {
        CloseUnlockPopup ();
    }

    void CloseUnlockPopup()
    {
        isUnlockPopup = false;
        _VehicleUnlockPopUp.SetActive (false);
        _UI.SetActive (true);
    }
    #endregion

    #region Camera
    void ChangeFielOfView()
    {
        // Camera.main is looked up once and cached.
        if (_camera == null)
        {
            _camera = Camera.main;
        }
        float currentScreenratio;
        float targetratio;
        // Letterboxes the viewport toward a 1.6 aspect ratio. targetratio is the fraction of
        // height to cut, split evenly top and bottom. At 4:3 the ratio is 1.333, targetratio is
        // 0.167, and the rect gets y 0.083 and height 0.833. At exactly 1.6 it is the full screen.
        // At 16:9 targetratio is about -0.111, giving y -0.056 and height 1.111.
        currentScreenratio = ((float)Screen.width / Screen.height);
        targetratio = 1f - (currentScreenratio / 1.6f);
        _camera.rect = new Rect(0f, targetratio / 2, 1f, 1f - targetratio);
    }
    #endregion

    #region Check Data
    /// <summary>
    /// Sets the data on awake.
    /// </summary>

    void SetDataOnAwake()
    {
        // Writes 1 to each key only if it is absent. The selections loaded below come from
        // GlobalVariables, not from these keys.
        CheckForPreferenceSet("SelectedTractor");
        CheckForPreferenceSet("SelectedMiniTruck");
        CheckForPreferenceSet("SelectedPlower");
        CheckForPreferenceSet("SelectedSeeder");
        CheckForPreferenceSet("SelectedHarvester");
        CheckForPreferenceSet("SelectedTrailor");
        checkForEnabledTools();
        i_SelectedTractor = GlobalVariables.iTractorID;
        i_SelectedMiniTruck = GlobalVariables.iTruckID;
        i_SelectedPlower = GlobalVariables.iPlowerID;
        i_SelectedSeeder = GlobalVariables.iSeederID;
        i_SelectedTrailor = GlobalVariables.iTrailorID;
        i_SelectedWheatHarvester = GlobalVariables.iWheatHarID;
        i_SelectedCornHarvester = GlobalVariables.iCornHarID;
    }
    /// <summary>
    /// Checks for enabled tools.
    /// </summary>

    void checkForEnabledTools()
    {

        // First-run defaults: "100" marks only the first of three variants unlocked, and "10" only
        // the first of two mini trucks.
        if (!PlayerPrefs.HasKey("EnabledTractorsString"))
        {
            PlayerPrefs.SetString("EnabledTractorsString", "100");
        }
        if (!PlayerPrefs.HasKey("EnabledMiniTruckString"))
        {
            PlayerPrefs.SetString("EnabledMiniTruckString", "10");
        }
        if (!PlayerPrefs.HasKey("EnabledPlowersString"))
        {
            PlayerPrefs.SetString("EnabledPlowersString", "100");
        }
        if (!PlayerPrefs.HasKey("EnabledSeedersString"))
        {
            PlayerPrefs.SetString("EnabledSeedersString", "100");
        }
        if (!PlayerPrefs.HasKey("EnabledWheatHarvesterString"))
        {
            PlayerPrefs.SetString("EnabledWheatHarvesterString", "100");
        }
        if (!PlayerPrefs.HasKey("EnabledCornHarvesterString"))
        {
            PlayerPrefs.SetString("EnabledCornHarvesterString", "100");
        }
        if (!PlayerPrefs.HasKey("EnabledTrailorString"))
        {
            PlayerPrefs.SetString("EnabledTrailorString", "100");
        }

        // Each string is parsed into its category array, one digit per variant.
        string enabledTractorString = string.Empty;
        enabledTractorString = PlayerPrefs.GetString("EnabledTractorsString");
        if (enabledTractorArray == null)
        {
            enabledTractorArray = new int[enabledTractorString.Length];
        }

        enabledTractorArray = getEnabledValuesForPref(enabledTractorString);
        enabledTractorString = PlayerPrefs.GetString("EnabledMiniTruckString");
        if (enabledMiniTruckArray == null)
        {
            enabledMiniTruckArray = new int[enabledTractorString.Length];
        }
        enabledMiniTruckArray = getEnabledValuesForPref(enabledTractorString);

        enabledTractorString = PlayerPrefs.GetString("EnabledPlowersString");
        if (enabledPlowersArray == null)
        {
            enabledPlowersArray = new int[enabledTractorString.Length];
        }
        enabledPlowersArray = getEnabledValuesForPref(enabledTractorString);

        enabledTractorString = PlayerPrefs.GetString("EnabledSeedersString");
        if (enabledSeedersArray == null)
        {
            enabledSeedersArray = new int[enabledTractorString.Length];
        }
        enabledSeedersArray = getEnabledValuesForPref(enabledTractorString);

        enabledTractorString = PlayerPrefs.GetString("EnabledTrailorString");
        if (enabledTrailorArray == null)
        {
            enabledTrailorArray = new int[enabledTractorString.Length];
        }
        enabledTrailorArray = getEnabledValuesForPref(enabledTractorString);

        enabledTractorString = PlayerPrefs.GetString("EnabledWheatHarvesterString");
        if (enabledWheatHarvesterArray == null)
        {
            enabledWheatHarvesterArray = new int[enabledTractorString.Length];
        }
        enabledWheatHarvesterArray = getEnabledValuesForPref(enabledTractorString);

        enabledTractorString = PlayerPrefs.GetString("EnabledCornHarvesterString");
        if (enabledCornHarvesterArray == null)
        {
            enabledCornHarvesterArray = new int[enabledTractorString.Length];
        }
        enabledCornHarvesterArray = getEnabledValuesForPref(enabledTractorString);
    }

    private int[] getEnabledValuesForPref(string _StrToIntArray)
    {
        // Turns each character into one digit, so "110" becomes {1,1,0}. An empty string gives an
        // empty array, and a non-digit character makes int.Parse throw a FormatException.
        int[] _IntArrayToUse = new int[_StrToIntArray.Length];
        for (int i = 0; i < _StrToIntArray.Length; i++)
        {
            _IntArrayToUse[i] = int.Parse(_StrToIntArray.Substring(i, 1));
        }
        return _IntArrayToUse;
    }

    private void CheckForPreferenceSet(string str)
    {
        if (!PlayerPrefs.HasKey(str))
        {
            SetValuesForPreferences(str, 1);
        }
    }

    private void SetValuesForPreferences(string prefStr, int val)
    {
        PlayerPrefs.SetInt(prefStr, val);
    }

    #endregion

    #region Update

    void Update()
    {
       // The A key runs the same second-tractor unlock as the video reward.
       if(Input.GetKeyDown(KeyCode.A))
        {
            Watch5VideosUnlock();
        }
        // Recomputed every frame, so a change of screen size or orientation updates the viewport.
        ChangeFielOfView();
        if (!isTouchEnabled)
        {
            return;
        }
        // Only the first touch in its Began phase is used, so extra fingers and drags are ignored.
        if (Input.touchCount > 0)
        {
            Touch[] mTouch = Input.touches;
            if (mTouch[0].phase == TouchPhase.Began)
            {
                InputHandler(mTouch[0].position);

            }
        }
    }

    void InputHandler(Vector3 pos)
    {

        Ray ray;                               // The ray 
        ray = Camera.main.ScreenPointToRay(pos);// Find the touch position

        // A tap is matched by the name of the first collider hit within 100 units, which is why
        // buttons are named after their actions.
        if (Physics.Raycast(ray, out _hit, 100))
        {
            OnButtonClick(_hit.collider.gameObject.name);               // When clicked
        }
    }

    #endregion

    #region Callbacks
    /// <summary>
    /// Ons the button click.
    /// </summary>
    public void OnButtonClick(string _name)
    {
        // This method is public, so UI code can pass names directly; the same touch guard applies
        // to those calls.
        if (!isTouchEnabled)
        {
            return;
        }

        // This branch does not return, so the name still passes through the shop check and the
        // switch. UnityBackButton therefore also reaches the Back case.
        if(isUnlockPopup)
        {
            if(_name == "Yes")
            {
                OnYesClick();
            }
            else if(_name == "No" || _name == "UnityBackButton")
            {
                OnNoclick();
            }
        }
        
        // While the shop is shown, every other name is swallowed by this return.
        if (isShopPage)
        {
            if (_name == "Close" || _name == "UnityBackButton")
            {
                SoundsManager.Instance.OnButtonClickPlaySound();
                isShopPage = false;
                OnShowPopUpClose();
            }
            return;
        }

        switch (_name)
        {
            case "Next":
                OnNextClick();
                break;
            case "Prev":
                OnPrevClick();
                break;
            case "NextUpgrade":
                OnNextUpgradeClick();
                break;
            case "PrevUpgrade":
                OnPrevUpgradeClick();
                break;
            // Each category sprite jumps to the first flat index of that category's range.
            case "Tractor_spr":
                OnchangeVehiclesButtonClick(0);
                break;
            case "MiniTruck_spr":
                OnchangeVehiclesButtonClick(3);
                break;
            case "Plower_spr":
                OnchangeVehiclesButtonClick(5);
                break;
            case "Seeder_spr":
                OnchangeVehiclesButtonClick(8);
                break;
            case "Trailer_spr":
                OnchangeVehiclesButtonClick(11);
                break;
            case "Wheat_spr":
                OnchangeVehiclesButtonClick(14);
                break;
            case "Corn_spr":
                OnchangeVehiclesButtonClick(17);
                break;
            // The buy button answers to whichever of these three names
            // setButtonSpriteBasedOnButtonTag last gave it.
            case _buyName:
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnBuyClick();
                break;
            case _equipName:
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnEquipClick();
                break;
            case _unEquipName:
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnUnEquipClick();
                break;
            case "ShopButton":
            case "plus":
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnShowShopPopUP();
                break;
            case "NoCoinPopUpClose":
                SoundsManager.Instance.OnButtonClickPlaySound();
                break;
            case "Play":
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnPlayButtonClick();
                break;
            case "UnlockAllVehicles":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
                SoundsManager.Instance.OnButtonClickPlaySound();
                break;
            case "Back":
            case "UnityBackButton":
                SoundsManager.Instance.OnButtonClickPlaySound();
                OnBackButtonClick();
                break;
        }
    }

    void OnPlayButtonClick()
    {
        // Selections are published only here, so leaving through Back keeps the earlier
        // GlobalVariables values even after purchases.
        GlobalVariables.iTractorID = i_SelectedTractor;
        GlobalVariables.iTruckID = i_SelectedMiniTruck;
        GlobalVariables.iPlowerID = i_SelectedPlower;
        GlobalVariables.iSeederID = i_SelectedSeeder;
        GlobalVariables.iTrailorID = i_SelectedTrailor;
        GlobalVariables.iWheatHarID = i_SelectedWheatHarvester;
        GlobalVariables.iCornHarID = i_SelectedCornHarvester;
        // Touch stays off until the scene changes, so a second tap cannot start a second load.
        isTouchEnabled = false;
        iTween.CameraFadeTo(.85f, .75f);
        // Both Play and Back set the target scene, then load LoadingScene after 0.5 seconds while
        // the 0.75-second fade runs.
        GlobalVariables.sSceneToBeLoaded = "GameScene";
        Invoke("ChanceScene", .5f);
    }

    void ChanceScene()
    {
        Application.LoadLevel("LoadingScene");
    }

    void OnBackButtonClick()
    {
        isTouchEnabled = false;
        iTween.CameraFadeTo(.85f, .75f);
        GlobalVariables.sSceneToBeLoaded = "MenuScene";
        Invoke("ChanceScene", .5f);
    }

    void OnNextClick()
    {
        // Stops at i_TotalTools. Otherwise it advances one variant and runs the shutter cycle that
        // applies the change.
        if (i_CurrentTool >= i_TotalTools)
        {
            return;
        }
        i_CurrentTool++;
        ShutterCloseAnimation();
    }

    void OnNextUpgradeClick()
    {
        if (i_CurrentTool >= i_TotalTools)
        {
            return;
        }

        // Jumps to the first index of the next category, e.g. 6 becomes 8. From 17-19 no branch
        // matches, so the index stays the same but the shutter cycle still runs.
        if (i_CurrentTool <= 2)
            i_CurrentTool = 3;
        else if (i_CurrentTool <= 4)
            i_CurrentTool = 5;
        else if (i_CurrentTool <= 7)
            i_CurrentTool = 8;
        else if (i_CurrentTool <= 10)
            i_CurrentTool = 11;
        else if (i_CurrentTool <= 13)
            i_CurrentTool = 14;
        else if (i_CurrentTool <= 16)
            i_CurrentTool = 17;
        ShutterCloseAnimation();
    }

    void OnPrevUpgradeClick()
    {
        if (i_CurrentTool <= 0)
        {
            return;
        }
        // Jumps to the first index of the previous category, e.g. 9 becomes 5. From 1 or 2 no
        // branch matches, so only the shutter cycle runs.
        if (i_CurrentTool >= 17)
            i_CurrentTool = 14;
        else if (i_CurrentTool >= 14)
            i_CurrentTool = 11;
        else if (i_CurrentTool >= 11)
            i_CurrentTool = 8;
        else if (i_CurrentTool >= 8)
            i_CurrentTool = 5;
        else if (i_CurrentTool >= 5)
            i_CurrentTool = 3;
        else if (i_CurrentTool >= 3)
            i_CurrentTool = 0;
        ShutterCloseAnimation();
    }

    void OnPrevClick()
    {
        if (i_CurrentTool <= 0)
        {
            return;
        }
        i_CurrentTool--;
        ShutterCloseAnimation();
    }

    void OnClickChangeVehicle()
    {
        // Afterwards exactly one object is active if i_CurrentTool falls inside the array;
        // otherwise all are hidden.
        for (int i = 0; i < g_SelectedObj.Length; i++)
        {
            GameObject g_ThisObj = g_SelectedObj[i];
            if (i != i_CurrentTool)
            {
                g_ThisObj.SetActive(false);
            }
            else
            {
                g_ThisObj.SetActive(true);
            }
        }
    }

    public void Add500Coins_Video()
    {
            // Adds 500 to the stored balance rather than the cached one, e.g. 750 becomes 1250.
            // UpdateCoinCount then reloads the cache and the display.
            reward = 500;
            reward += PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
            PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, reward);
            Debug.Log(reward);
        UpdateCoinCount();
    }
    /// <summary>
    /// Shutters the close animation.
    /// </summary>
    void ShutterCloseAnimation()
    {
        VideoCanvas.SetActive(false);
        SoundsManager.Instance.OnShutterCloseSound();
        // Touch comes back only through OnShutterOpenEnableTouch at the end of the open tween, so
        // no input arrives while the UI is being swapped.
        isTouchEnabled = false;
        // Moves the shutter down in local space over 0.5 seconds. On completion, iTween calls
        // OnShutterCloseChangeValues on this object.
        iTween.MoveTo(g_Shutter, iTween.Hash("y", .85f, "time", .5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShutterCloseChangeValues", "oncompletetarget", gameObject, "islocal", true));
    }

    /// <summary>
    /// Shutters the open animation.
    /// </summary>
    void ShutterOpenAnimation()
    {
        // The canvas reappears 0.7 seconds in, just after the 0.5-second open tween ends.
        Invoke("DelayForVideoCanvas", 0.7f);
        SoundsManager.Instance.OnShutterOpenSound();
        iTween.MoveTo(g_Shutter, iTween.Hash("y", 7.6f, "time", .5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnShutterOpenEnableTouch", "oncompletetarget", gameObject, "islocal", true));
    }

    /// <summary>
    /// Ons the shutter close change values.
    /// </summary>
    void OnShutterCloseChangeValues()
    {
        // Runs while the shutter covers the view. setSelectedTag must come before
        // SetButtonVisibility, which picks the enabled array from mTag; a stale tag would index
        // the old category's array with the new index.
        EnableNextAndPreviousButton();
        OnClickChangeVehicle();
        setSelectedTag();
        SetTitleForSelectedTool();
        SetButtonVisibility();
        // Holds the shutter closed for half a second before opening it.
        Invoke("ShutterOpenAnimation", .5f);
    }

    /// <summary>
    /// Ons the shutter open enable touch.
    /// </summary>
    void OnShutterOpenEnableTouch()
    {
        isTouchEnabled = true;
    }

    /// <summary>
    /// A tag of 0 (locked) shows the price base; any other tag hides it.
    /// </summary>
    void SetTextForPurchase(int tag)
    {
        Videos_5.SetActive(false);
  
        g_BuyButton.SetActive(true);
        if (tag == 0)
        {
            
            _PurchaseBase.SetActive(true);
        }
        else
        {
            _PurchaseBase.SetActive(false);
        }
        int temp = 0;
        // Price of the displayed variant. First variants (3, 5, 8, 11, 14, 17) cost 0, and index 0
        // matches no case, so it keeps 0.
        switch (i_CurrentTool)
        {
            // The second tractor is not sold for coins. While it is locked, the video panel
            // replaces the price and buy button; once it is unlocked, the buy button returns for
            // equipping.
            case 1:
                temp = i_CoinsForTractor2;
                _PurchaseBase.SetActive(false);
                g_BuyButton.SetActive(false);
                if (enabledTractorArray[1] != 1) {
                    Videos_5.SetActive(true); } 
                else if (enabledTractorArray[1] == 1)
                { g_BuyButton.SetActive(true); }
                break;
            case 2:
                temp = i_CoinsForTractor3;
                Videos_5.SetActive(false);
                break;
            case 3:
                temp = 0;
                break;
            case 4:
                temp = i_CoinsForMiniTruck2;
                break;
            case 5:
                temp = 0;
                break;
            case 6:
                temp = i_CoinsForPlower2;
                break;
            case 7:
                temp = i_CoinsForPlower3;
                break;
            case 8:
                temp = 0;
                break;
            case 9:
                temp = i_CoinsForSeeder2;
                break;
            case 10:
                temp = i_CoinsForSeeder3;
                break;
            case 11:
                temp = 0;
                break;
            case 12:
                temp = i_CoinsForTrailor2;
                break;
            case 13:
                temp = i_CoinsForTrailor3;
                break;
            case 14:
                temp = 0;
                break;
            case 15:
                temp = i_CoinsForWheatHarvester2;
                break;
            case 16:
                temp = i_CoinsForWheatHarvester3;
                break;
            case 17:
                temp = 0;
                break;
            case 18:
                temp = i_CoinsForCornHarvester2;
                break;
            case 19:
                temp = i_CoinsForCornHarvester3;
                break;
        }

        // Only the badge sprite depends on the price: 6000 selects sprite 1, and 5000 or less
        // selects sprite 0.
        if (temp > 5000)
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }

        _CoinReq.sprite = _costSpr[temp];
    }
    /// <summary>
    /// Enables the next and previous button.
    /// </summary>
    void EnableNextAndPreviousButton()
    {
        // Prev is hidden at index 0 and Next at the last index, i_TotalTools - 1. Both
        // category-jump buttons are always hidden here.
        if (i_CurrentTool == 0)
        {
            g_NextButton.SetActive(true);
            g_PrevButton.SetActive(false);
        }
        else
            if (i_CurrentTool == i_TotalTools - 1)
            {
                g_NextButton.SetActive(false);
                g_PrevButton.SetActive(true);
            }
            else
            {
                g_NextButton.SetActive(true);
                g_PrevButton.SetActive(true);
            }
        g_NextToolButton.SetActive(false);
        g_PrevToolButton.SetActive(false);
        EnableSpritesBasedOnCurrentTag();
    }

    void OnchangeVehiclesButtonClick(int tag)
    {
        // Returns only when the view is already on this category's first variant. From any other
        // variant of the same category, it jumps back to the first.
        if (i_CurrentTool == tag)
        {
            return;
        }
        i_CurrentTool = tag;
        ShutterCloseAnimation();
    }

    void EnableSpritesBasedOnCurrentTag()
    {
        // Category icon index from the flat ranges, e.g. index 9 gives icon 3. An index above 19
        // leaves it at 0.
        int iconIndex = 0;
        if (i_CurrentTool <= 2)
            iconIndex = 0;
        else if (i_CurrentTool <= 4)
            iconIndex = 1;
        else if (i_CurrentTool <= 7)
            iconIndex = 2;
        else if (i_CurrentTool <= 10)
            iconIndex = 3;
        else if (i_CurrentTool <= 13)
            iconIndex = 4;
        else if (i_CurrentTool <= 16)
            iconIndex = 5;
        else if (i_CurrentTool <= 19)
            iconIndex = 6;

        // Every icon is dimmed to half alpha, then the current category's icon is drawn at full
        // alpha.
        for (int i = 0; i < _VehicleSelectionSprites.Length; i++)
        {
            _VehicleSelectionSprites[i].color = new Color(1, 1, 1, .5f);
        }

        _VehicleSelectionSprites[iconIndex].color = new Color(1, 1, 1, 1);

    }

    void SetTitleForSelectedTool()
    {
        int titleSpriteIndex = 0;
        // Uses the same ranges as setSelectedTag. An index of 20 or more keeps title 0.
        if (i_CurrentTool < 3)
        {
            titleSpriteIndex = 0;
        }
        else
            if (i_CurrentTool < 5)
        {
            titleSpriteIndex = 1;
        }
        else if (i_CurrentTool < 8)
        {
            titleSpriteIndex = 2;
        }
        else
            if (i_CurrentTool < 11)
        {
            titleSpriteIndex = 3;

        }
        else
            if (i_CurrentTool < 14)
        {
            titleSpriteIndex = 4;
        }
        else
            if (i_CurrentTool < 17)
        {
            titleSpriteIndex = 5;
        }
        else if (i_CurrentTool < 20)
        {
            titleSpriteIndex = 6;
        }

        _Title.sprite = _TitleArray[titleSpriteIndex];


    }
    #endregion

    #region Update Data Methods
    /// <summary>
    /// Ons the buy click.
    /// </summary>
    void OnBuyClick()
    {
        // subElement is the slot within the category: the flat index minus the category's first
        // index. Slot 0 leaves reqCoins at 0.
        int subElement;
        int reqCoins = 0;
        switch (mTag)
        {

            case eSelectedTool.Tractor:
                subElement = i_CurrentTool;
                if (subElement == 1)
                    reqCoins = i_CoinsForTrailor2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForTractor3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledTractorArray, subElement);
                break;
            case eSelectedTool.MiniTruck:
                subElement = i_CurrentTool - 3;
                if (subElement == 1)
                    reqCoins = i_CoinsForMiniTruck2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForTractor3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledMiniTruckArray, subElement);
                break;
            case eSelectedTool.Plower:
                subElement = i_CurrentTool - 5;
                if (subElement == 1)
                    reqCoins = i_CoinsForPlower2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForPlower3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledPlowersArray, subElement);
                break;
            case eSelectedTool.Seeder:
                subElement = i_CurrentTool - 8;
                if (subElement == 1)
                    reqCoins = i_CoinsForSeeder2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForSeeder3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledSeedersArray, subElement);
                break;
            case eSelectedTool.Trailor:
                subElement = i_CurrentTool - 11;
                if (subElement == 1)
                    reqCoins = i_CoinsForTrailor2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForTrailor3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledTrailorArray, subElement);
                break;
            case eSelectedTool.WheatHarvester:
                subElement = i_CurrentTool - 14;
                if (subElement == 1)
                    reqCoins = i_CoinsForWheatHarvester2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForWheatHarvester3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledWheatHarvesterArray, subElement);
                break;
            case eSelectedTool.CornHarvester:
                subElement = i_CurrentTool - 17;
                if (subElement == 1)
                    reqCoins = i_CoinsForCornHarvester2;
                else if (subElement == 2)
                    reqCoins = i_CoinsForCornHarvester3;
                CheckForCoinsAndUnlockTool(reqCoins, enabledCornHarvesterArray, subElement);
                break;
        }

        // These achievement checks run after every buy attempt, including ones that only opened
        // the shop.
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Vehicles);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Plowers);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Seeders);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_CornHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_WheatHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Trailers);

        UpdateCoinCount();
    }

    public void Watch5VideosUnlock()
    {
        Debug.Log("WATCHED");
        string _enablePreffString = string.Empty;
            // Marks the second tractor unlocked and saves it, without charging coins or equipping
            // it.
            enabledTractorArray[1] = 1;
                _enablePreffString = "EnabledTractorsString";
                SetValueForStringAfterPurchase(_enablePreffString, enabledTractorArray);
            SetButtonVisibility();
    }


    /// <summary>
    /// Checks for coins and unlock tool.
    /// </summary>
    void CheckForCoinsAndUnlockTool(int reqCoins, int[] _arrayVal, int selectedArrVal)
    {
        // Too few coins opens the shop and leaves the arrays and prefs unchanged. An exact match
        // passes: 1000 coins buys a 1000 price and leaves 0.
        if (reqCoins > i_AvalaiableCoin)
        {
            OnShowShopPopUP();
            return;
        }
        Debug.Log("Selected Arrval " + selectedArrVal);
        // Example: tractor slot 1 costs 1000 and the player has 1200 coins. {1,0,0} becomes
        // {1,1,0}, a balance of 200 is saved, "110" is stored, and slot 1 becomes equipped.
        _arrayVal[selectedArrVal] = 1;
        i_AvalaiableCoin = i_AvalaiableCoin - reqCoins;
        PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, i_AvalaiableCoin);
        string _enablePreffString = string.Empty;
        // A newly bought variant is equipped at once, in the selection field of its category.
        switch (mTag)
        {
            case eSelectedTool.Tractor:
                i_SelectedTractor = selectedArrVal;
                _enablePreffString = "EnabledTractorsString";
                break;
            case eSelectedTool.MiniTruck:
                i_SelectedMiniTruck = selectedArrVal;
                _enablePreffString = "EnabledMiniTruckString";
                break;
            case eSelectedTool.Plower:
                i_SelectedPlower = selectedArrVal;
                _enablePreffString = "EnabledPlowersString";
                break;
            case eSelectedTool.Seeder:
                i_SelectedSeeder = selectedArrVal;
                _enablePreffString = "EnabledSeedersString";
                break;
            case eSelectedTool.Trailor:
                i_SelectedTrailor = selectedArrVal;
                _enablePreffString = "EnabledTrailorString";
                break;
            case eSelectedTool.WheatHarvester:
                i_SelectedWheatHarvester = selectedArrVal;
                _enablePreffString = "EnabledWheatHarvesterString";
                break;
            case eSelectedTool.CornHarvester:
                i_SelectedCornHarvester = selectedArrVal;
                _enablePreffString = "EnabledCornHarvesterString";
                break;
        }
        SetValueForStringAfterPurchase(_enablePreffString, _arrayVal);
        // Refreshes the button, which now shows the equipped state for the bought variant.
        SetButtonVisibility();
    }

    void SetValueForStringAfterPurchase(string _Str, int[] arrayVal)
    {
        string temp = string.Empty;

        // Rebuilds the digit string from the array, e.g. {1,1,0} gives "110", the form
        // getEnabledValuesForPref parses back.
        for (int i = 0; i < arrayVal.Length; i++)
        {
            temp += arrayVal[i];
        }
        Debug.Log(temp);
        PlayerPrefs.SetString(_Str, temp);
    }
    /// <summary>
    /// Ons the equip click.
    /// </summary>
    void OnEquipClick()
    {
        // Stores the slot within the category. Only the button sprite changes here; the price
        // panel is left as it was.
        switch (mTag)
        {
            case eSelectedTool.Tractor:
                i_SelectedTractor = (i_CurrentTool - 0);
                break;
            case eSelectedTool.MiniTruck:
                i_SelectedMiniTruck = (i_CurrentTool - 3);
                break;
            case eSelectedTool.Plower:
                i_SelectedPlower = (i_CurrentTool - 5);
                break;
            case eSelectedTool.Seeder:
                i_SelectedSeeder = (i_CurrentTool - 8);
                break;
            case eSelectedTool.Trailor:
                i_SelectedTrailor = (i_CurrentTool - 11);
                break;
            case eSelectedTool.WheatHarvester:
                i_SelectedWheatHarvester = (i_CurrentTool - 14);
                break;
            case eSelectedTool.CornHarvester:
                i_SelectedCornHarvester = (i_CurrentTool - 17);
                break;
        }
        // Tag 1 shows the tick and renames the button to UnEquip.
        setButtonSpriteBasedOnButtonTag(1);
    }


    /// <summary>
    /// Ons the un equip click.
    /// </summary>
    void OnUnEquipClick()
    {
        // Unequipping falls back to slot 0, the first variant, which is unlocked by default.
        switch (mTag)
        {
            case eSelectedTool.Tractor:
                i_SelectedTractor = 0;
                break;
            case eSelectedTool.MiniTruck:
                i_SelectedMiniTruck = 0;
                break;
            case eSelectedTool.Plower:
                i_SelectedPlower = 0;
                break;
            case eSelectedTool.Seeder:
                i_SelectedSeeder = 0;
                break;
            case eSelectedTool.Trailor:
                i_SelectedTrailor = 0;
                break;
            case eSelectedTool.WheatHarvester:
                i_SelectedWheatHarvester = 0;
                break;
            case eSelectedTool.CornHarvester:
                i_SelectedCornHarvester = 0;
                break;
        }
        // On a first slot, the fallback is the variant being shown, so it stays equipped (tag 1).
        // Elsewhere, the shown variant becomes equippable (tag 2).
        if (i_CurrentTool == 0 || i_CurrentTool == 3 || i_CurrentTool == 5 || i_CurrentTool == 8 || i_CurrentTool == 11 || i_CurrentTool == 14 || i_CurrentTool == 17 || i_CurrentTool == 20)
        {
            setButtonSpriteBasedOnButtonTag(1);
        }
        else
        {
            setButtonSpriteBasedOnButtonTag(2);
        }

    }

    /// <summary>
    /// Recomputes the buy button for the shown variant from mTag, the category's unlock flags and
    /// its equipped slot. Every index change, purchase, video unlock and unlock-all calls it.
    /// </summary>
    void SetButtonVisibility()
    {

        int buttonTag = 0;
        // Slot within the category, used both to read the unlock flag and to compare against the
        // equipped slot.
        int _TempVal = i_CurrentTool;
        switch (mTag)
        {
            case eSelectedTool.Tractor:
                buttonTag = getButtonEnabledTag(enabledTractorArray[_TempVal], i_SelectedTractor, _TempVal);
                break;
            case eSelectedTool.MiniTruck:
                _TempVal = i_CurrentTool - 3;
                buttonTag = getButtonEnabledTag(enabledMiniTruckArray[_TempVal], i_SelectedMiniTruck, _TempVal);
                break;
            case eSelectedTool.Plower:
                _TempVal = i_CurrentTool - 5;
                buttonTag = getButtonEnabledTag(enabledPlowersArray[_TempVal], i_SelectedPlower, _TempVal);
                break;
            case eSelectedTool.Seeder:
                _TempVal = i_CurrentTool - 8;
                buttonTag = getButtonEnabledTag(enabledSeedersArray[_TempVal], i_SelectedSeeder, _TempVal);
                break;
            case eSelectedTool.Trailor:
                _TempVal = i_CurrentTool - 11;
                buttonTag = getButtonEnabledTag(enabledTrailorArray[_TempVal], i_SelectedTrailor, _TempVal);
                break;
            case eSelectedTool.WheatHarvester:
                _TempVal = i_CurrentTool - 14;
                buttonTag = getButtonEnabledTag(enabledWheatHarvesterArray[_TempVal], i_SelectedWheatHarvester, _TempVal);
                break;
            case eSelectedTool.CornHarvester:
                _TempVal = i_CurrentTool - 17;
                buttonTag = getButtonEnabledTag(enabledCornHarvesterArray[_TempVal], i_SelectedCornHarvester, _TempVal);
                break;
        }
        // The same tag drives the button sprite and name first, then the price panel; after that,
        // the unlock-all state is rechecked.
        setButtonSpriteBasedOnButtonTag(buttonTag);
        SetTextForPurchase(buttonTag);
        CheckAllVehiclesAreEnabled();
    }

    /// <summary>
    /// Returns 0 for locked, 1 for unlocked and equipped, and 2 for unlocked but not equipped. Any
    /// flag other than 1 counts as locked.
    /// </summary>
    int getButtonEnabledTag(int arrarVal, int toolSpecSelectedID, int ArrayCount)
    {
        int buttonTag = 0;
        if (arrarVal == 1)
        {
            if (toolSpecSelectedID == ArrayCount)
            {
                buttonTag = 1;
            }
            else
            {
                buttonTag = 2;
            }
        }
        else
        {

        }
        return buttonTag;
    }
    #endregion
    /// <summary>
    /// Sets the UI appealing for purchase.
    /// </summary>
    void setButtonSpriteBasedOnButtonTag(int buttonTag)
    {
        // Tag 0 gives the buy sprite with no tick. Tag 1 gives a tick and the UnEquip name. Any
        // other value gives the Equip name with no tick.
        Sprite buttonSpriteToSet;
        if (buttonTag == 0)
        {
            buttonSpriteToSet = _SpriteForBuyButton[buttonTag];
            _Tick.SetActive(false);
            g_BuyButton.name = _buyName;
        }
        else if (buttonTag == 1)
        {
            buttonSpriteToSet = _SpriteForBuyButton[1];
            _Tick.SetActive(true);
            g_BuyButton.name = _unEquipName;
        }
        else
        {
            buttonSpriteToSet = _SpriteForBuyButton[1];
            _Tick.SetActive(false);
            g_BuyButton.name = _equipName;
        }

        // Expects a SpriteRenderer on the buy button object.
        g_BuyButton.GetComponent<SpriteRenderer>().sprite = buttonSpriteToSet;
    }

     void setSelectedTag()
    {
        // Maps the flat index to a category using the same ranges as the title and icon code. An
        // index of 20 or more leaves mTag unchanged.
        if (i_CurrentTool < 3)
        {
            mTag = eSelectedTool.Tractor;
        }
        else
            if (i_CurrentTool < 5)
        {
            mTag = eSelectedTool.MiniTruck;
        }
        else if (i_CurrentTool < 8)
        {
            mTag = eSelectedTool.Plower;
        }
        else
            if (i_CurrentTool < 11)
        {
            mTag = eSelectedTool.Seeder;
        }
        else
            if (i_CurrentTool < 14)
        {
            mTag = eSelectedTool.Trailor;
        }
        else
            if (i_CurrentTool < 17)
        {
            mTag = eSelectedTool.WheatHarvester;
        }
        else if (i_CurrentTool < 20)
        {
            mTag = eSelectedTool.CornHarvester;
        }
    }

    /// <summary>
    /// Public entry that unlocks every variant. CheckLevelsAreUnlockedOnStart also calls it at
    /// Start when the unlock-all flag is set.
    /// </summary>
    public void OnUnloackAllvehiclesClick()
    {
        EnableAllVehicles();
    }

    void DisableAllVehicles()
    {

    }
    void EnableAllVehicles()
    {
        // Each call fills the array with 1s and writes a string of the same length: "111" or "11"
        // for the default lengths.
        UnlockAllVehiclesSuccess("EnabledTractorsString", enabledTractorArray);
        UnlockAllVehiclesSuccess("EnabledMiniTruckString", enabledMiniTruckArray);
        UnlockAllVehiclesSuccess("EnabledPlowersString", enabledPlowersArray);
        UnlockAllVehiclesSuccess("EnabledSeedersString", enabledSeedersArray);
        UnlockAllVehiclesSuccess("EnabledTrailorString", enabledTrailorArray);
        UnlockAllVehiclesSuccess("EnabledWheatHarvesterString", enabledWheatHarvesterArray);
        UnlockAllVehiclesSuccess("EnabledCornHarvesterString", enabledCornHarvesterArray);


        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Vehicles);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Plowers);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Seeders);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_CornHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_WheatHarvesters);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_Trailers);

        // Refreshes the button so the shown variant no longer offers buy. Through
        // CheckAllVehiclesAreEnabled, this also hides the unlock-all button.
        SetButtonVisibility();
    }

    void UnlockAllVehiclesSuccess(string _enableString, int[] enableAray)
    {
        string temp = string.Empty;

        // The length comes from the array, so the stored string always matches what
        // getEnabledValuesForPref will parse.
        for (int i = 0; i < enableAray.Length; i++)
        {
            temp += "1";
            enableAray[i] = 1;
        }

        Debug.Log(_enableString+" Value ---  " + temp);
        PlayerPrefs.SetString(_enableString, temp);

    }

    /// <summary>
    /// Shows the pop up.
    /// </summary>
    void OnShowShopPopUP()
    {
        scr_ShopPage.CallAllAnims();
        scr_ShopPage.gameObject.GetComponent<ShopPageChangeText>().OnStartChangeTextForShop();
        scr_VehicleSelectionSprite.SetActive(false);
        scr_VehicleSelectionUI.SetActive(false);
        // Until MakeShopVisibleAfterDelay runs 0.75 seconds later, isShopPage is still false, so
        // Close is not handled yet.
        Invoke("MakeShopVisibleAfterDelay", .75f);
    }

    void MakeShopVisibleAfterDelay()
    {
        isShopPage = true;
    }

    void OnShowPopUpClose()
    {
        // The balance is reloaded first, so coins written to PlayerPrefs while the shop was open
        // are shown.
        UpdateCoinCount();
        scr_ShopPage.ReverseAll();
        scr_VehicleSelectionSprite.SetActive(true);
        scr_VehicleSelectionUI.SetActive(true);
    }
    /// <summary>
    /// Updates the coin counts.
    /// </summary>
    public void UpdateCoinCount()
    {
        int coinCountPrefs = PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
        i_AvalaiableCoin = coinCountPrefs;
        // Concatenating with string.Empty formats the int as text.
        _gCoinCount.text = string.Empty + i_AvalaiableCoin;
    }

    void CheckAllVehiclesAreEnabled()
    {

        // Every string must equal its full form exactly. Once the flag is set, nothing here clears
        // it.
        if (PlayerPrefs.GetString("EnabledTractorsString") == "111" && PlayerPrefs.GetString("EnabledMiniTruckString") == "11" && PlayerPrefs.GetString("EnabledPlowersString") == "111" && PlayerPrefs.GetString("EnabledSeedersString") == "111" && PlayerPrefs.GetString("EnabledTrailorString") == "111" && PlayerPrefs.GetString("EnabledWheatHarvesterString") == "111" && PlayerPrefs.GetString("EnabledCornHarvesterString") == "111")
        {
            PlayerPrefs.SetInt(GlobalVariables.sUnlockAllVehicles, 1);
                
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles) == 1)
        {
            // The button is only ever hidden here, never shown again.
            _unlockAllVehiclesButton.SetActive(false);
        }



    }

    void CheckLevelsAreUnlockedOnStart()
    {
        // If the flag is set, all variants are forced to unlocked, keeping the arrays and strings
        // in line with it.
        if(PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles) ==1)
        {
            OnUnloackAllvehiclesClick();
        }

    }
}
