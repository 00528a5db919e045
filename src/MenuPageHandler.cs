/*
 * Runs the main menu scene: it plays an intro camera and tractor animation, turns taps into button
 * names and moves between the menu, mode, level, settings, store, exit, rate and daily bonus
 * pages. Update raycasts each short tap from the menu camera, and OnButtonClick dispatches the hit
 * collider's name according to the current mSelectedPage. Each page change first disables touch or
 * sets the page to None, then starts iTween camera and tractor moves plus timed Invoke calls, and
 * later callbacks restore touch and the page state. Progress, coins, purchase flags and popup
 * counters are kept in PlayerPrefs, and flags such as the touch switch are shared through
 * GlobalVariables.
 */
using UnityEngine;
using System;
using System.Linq;


public class MenuPageHandler : MonoBehaviour
{
    public static MenuPageHandler Instance;

    /// <summary>
    /// Chooses which branch of OnButtonClick handles a tap; while it is None, no branch matches and
    /// taps do nothing.
    /// </summary>
    public ePAGESELECTED mSelectedPage;

    public GameObject _RemoveAdsButton;
    public GameObject _DailyRewardsBtn;

    //Main Menu Page
    [SerializeField]
    [Space(10)]
    GameObject _gTractorWithBoard;
    /// <summary>
    /// Wheels spun by RotateBy whenever _gTractorWithBoard is moved to the center or to the end
    /// point.
    /// </summary>
    [SerializeField]
    GameObject[] _Wheels;

    public GameObject _CameraFinalPos;
    public GameObject _TractorFinalPos;
    public GameObject _TRactorMenu;
    public GameObject _CameraMenu;
    /// <summary>
    /// Wheels of the title tractor, spun only during the first-entry intro in Awake.
    /// </summary>
    public GameObject[] _WheelForTitleTractor;

    //for free mode
    [Space(10)]
    [SerializeField]
    GameObject _gSwipeCamera;
    [SerializeField]
    SwipeControl _sSwipeControl;

    /// <summary>
    /// Camera used both for the tap raycast in InputHandler and for the page-to-page camera moves.
    /// </summary>
    [Space(10)]
    [SerializeField]
    GameObject _gCameraObj;  
    [SerializeField]
    GameObject _gSettings;
    [SerializeField]
    GameObject _gStore;
    [SerializeField]
    GameObject _gLevels;
    [SerializeField]
    GameObject _gMode;


    [Space(10)]
    [SerializeField]
    ButtonAnims _UIMenu;
    [SerializeField]
    ButtonAnims _UISettings;
    [SerializeField]
    ButtonAnims _UIStore;
    [SerializeField]
    ButtonAnims _UILevels;
    [SerializeField]
    ButtonAnims _UIMode;
    [SerializeField]
    ButtonAnims _UIExit;
    [SerializeField]
    GameObject _UIDailyBonus;

    //camera position for Menu
    [Space(10)]
    [SerializeField]
    Transform posMainCamera;
    [SerializeField]
    Transform posTractorZoomOutCamera;
    [SerializeField]
    Transform posTractorZoomInCamera;
    [SerializeField]
    Transform posTractorStart;
    [SerializeField]
    Transform posTractorCenter;
    [SerializeField]
    Transform posTractorEnd;

    /*************Sprites****************/
    [SerializeField]
    GUITexture _SignInToggleButton;
    /// <summary>
    /// Index 0 is shown when the player is signed out and index 1 when signed in.
    /// </summary>
    [SerializeField]
    Texture2D[] _SignInButtons;

    [SerializeField]
    Texture2D _CameraFadeTexture;

    [SerializeField]
    GameObject GreenTactor;
    [SerializeField]
    GameObject RedTractor;
    /// <summary>
    /// Set in Awake on the entry counts that qualify, read by MainMenuAnimation, and cleared by
    /// CloseRatePopUp so the popup is not shown again in the same visit.
    /// </summary>
    bool CheckForRatePopUp = false;


    /// <summary>
    /// Becomes 2 in Awake when the entry count is a multiple of 5.
    /// </summary>
    int ratepopNo = 1;
    //Touch Input Handling
    Vector3 _stPos = Vector3.zero, _enPos = Vector3.zero;
    bool isTouchDrag = false, isTouch = false;


    /// <summary>
    /// Tracks which way the credits toggle moves next: false means the next click shows the credits
    /// and true means it hides them.
    /// </summary>
    bool isShowCredits;
    [SerializeField]
    Material _progressBarShader;
    [SerializeField]
    GameObject _CreditsButton;

    [SerializeField]
    GameObject _gMenuRemoveAds;
    [SerializeField]
    GameObject _gLevelSelectionUnlock;
    [SerializeField]
    GameObject _gStoreRemoveAds;
    [SerializeField]
    GameObject _gStoreUnlockVehicles;
    [SerializeField]
    GameObject _gStoreUnlockAll;
    /// <summary>
    /// Entry i stands for level i + 1; onSetUnlocked makes it opaque or half transparent.
    /// </summary>
    [SerializeField]
    SpriteRenderer[] _SpritesToChangeOpacity;
    [SerializeField]
    GameObject _unlockAllVehiclesButton;
    [SerializeField]
    GameObject _UnloackAllLevelsButton_shop;
    [SerializeField]
    GameObject _UnloackAllLevelsButton_LevleSelect;
    [SerializeField]
    GameObject _RemoveAdsMenu;
    [SerializeField]
    GameObject _RemoveAdsStore;

    public TextMesh _NoAdsCost;
    public TextMesh _AllVehiclesCost;
    public TextMesh _AllVehAndLevelCost;
    /// <summary>
    /// Entry i shows the price saved in PlayerPrefs under InAppPurchaseManager.allSkus[i + 5].
    /// </summary>
    public TextMesh[] BuyPricesMesh;

    [SerializeField]
    ButtonAnims _ratePopUP;

    /// <summary>
    /// While true, OnButtonClick first checks for the "Yes" and "No" buttons of the
    /// unlock-all-levels popup.
    /// </summary>
    bool isUnlockPopup;
    public GameObject _LevelsUnlockPopUp;


    void Awake()
    {

        // Records in the shared globals that this is not the intro scene and, further down, that
        // the main menu is the current scene.
        GlobalVariables.mb_IsIntroScene = false;
       
        // First-run defaults: one unlocked level and 100 coins, written only when the keys are
        // missing so saved progress is never overwritten.
        if (!PlayerPrefs.HasKey(GlobalVariables.sTotalUnlockedLevels))
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 1);
        }

        if (!PlayerPrefs.HasKey(GlobalVariables.sCoinsAvaliable))
        {
            PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, 100);
        }

        // The level swipe camera stays off until EnableLevels turns it on.
        _gSwipeCamera.GetComponent<Camera>().enabled = false;

        // Instance is set here in Awake, so other scripts can reach this handler from their own
        // Start.
        Instance = this;
        GlobalVariables.mGameScene = eCURRENTSCENE.MAIN_MENU;
      
        CheckForRatePopUp = false;

        // Only the first menu load plays the long intro; the flag is set to 1 right away, so later
        // loads take the else branch and snap to the final positions.
        if (PlayerPrefs.GetInt("ISFromLoadingPage") == 0)
        {
            PlayerPrefs.SetInt("ISFromLoadingPage", 1);

            // Times the intro: the camera moves for 5 s after a 0.1 s delay and turns for 4 s; the
            // value then becomes 8 s for the wheel spin and tractor path.
            float iTMovedelay = 5;
            iTween.MoveTo(_CameraMenu, iTween.Hash("position", _CameraFinalPos.transform.position,
            "time", iTMovedelay,
            "delay", 0.1f,
            "easetype", iTween.EaseType.linear));

            iTween.RotateTo(_CameraMenu, iTween.Hash("rotation", _CameraFinalPos.transform.eulerAngles,
             "time", iTMovedelay - 1,
             "delay", 0,
             "easetype", iTween.EaseType.easeInOutQuart));

            iTMovedelay = iTMovedelay + 3;

            // Spins each title wheel by 8 units on X over the same 8 s as the path move, so the
            // wheels turn while the tractor drives.
            for (int i = 0; i < _WheelForTitleTractor.Length; i++)
            {
                iTween.RotateBy(_WheelForTitleTractor[i], iTween.Hash(
                    "amount", new Vector3(8, 0, 0)
                    , "time", iTMovedelay
                    , "easetype", iTween.EaseType.linear));
            }

            // Drives the title tractor along the iTween path named "TractorPath", turning it to
            // face along the path.
            iTween.MoveTo(_TRactorMenu, iTween.Hash("path", iTweenPath.GetPath("TractorPath"),
            "time", iTMovedelay,
            "delay", 0.1f,
            "easetype", iTween.EaseType.linear,
           "orienttopath", true));


            // Counts menu entries that played the intro. If the game is not rated yet, the rate
            // popup is flagged on multiples of 3 or 5: entry 3 or 6 flags it with ratepopNo 1, and
            // entry 5 or 15 flags it with ratepopNo 2.
            int GameEntryCount = PlayerPrefs.GetInt("GameEntryCount");
            GameEntryCount++;

            if (PlayerPrefs.GetInt("RateGame") == 0 && GameEntryCount != 0)
            {
                if (GameEntryCount % 3 == 0 || GameEntryCount % 5 == 0)
                {
                    if (GameEntryCount % 5 == 0)
                        ratepopNo = 2;
                    CheckForRatePopUp = true;
                }
                else CheckForRatePopUp = false;
            }
            else CheckForRatePopUp = false;

            PlayerPrefs.SetInt("GameEntryCount", GameEntryCount);

            // The menu animation starts at 8.1 s, just after the 8 s tractor path ends, and touch
            // is enabled at 9.6 s.
            iTMovedelay = iTMovedelay + 0.1f;

            Invoke("MainMenuAnimation", iTMovedelay);
            iTMovedelay = iTMovedelay + 1.5f;
            Invoke("EnableTouch", iTMovedelay);
        }
        else
        {
            SetCameraOnStart();
        }
    }

    /// <summary>
    /// Skips the intro by copying the final camera and tractor transforms, then starts the menu
    /// animation after 0.1 s and enables touch after 1.5 s.
    /// </summary>
    void SetCameraOnStart()
    {
        _CameraMenu.transform.position = _CameraFinalPos.transform.position;
        _TRactorMenu.transform.position = _TractorFinalPos.transform.position;

        _CameraMenu.transform.rotation = _CameraFinalPos.transform.rotation;
        _TRactorMenu.transform.rotation = _TractorFinalPos.transform.rotation;

        Invoke("EnableTouch", 1.5f);
        Invoke("MainMenuAnimation", 0.1f);

        CheckDailyBonusButton();
    }

    void Start()
    {
        // Touch is switched off until EnableTouch runs from the timers that Awake or
        // SetCameraOnStart set up.
        GlobalVariables.mb_TouchEnabled = false;
        CheckForButtonVisibilities();
        ResetShaderForCredits();
        onSetUnlocked();
        ChangeSignInButton();
        Invoke("ChangeSignInButton", 1f);
        Invoke("runActionss", 2.5f);
        AdsManager.mee.MenuAd(GlobalVariables.iCurrentLevel);
        PlusButtonsAPIExample.mee.ShoweButtons();
        SetCostForInappButtons();
        CheckDailyBonusButton();
        // Sends the unique start event only once per install, using the "StartMenu" PlayerPrefs
        // flag as the guard.
        if (PlayerPrefs.GetInt("StartMenu", 0) == 0)
        {
            Analytics.gua.sendEventHit("StartUnique", "StartMenu", null, -1);
            PlayerPrefs.SetInt("StartMenu", 1);
            Debug.Log("done tracking for StartMenu=");
        }
    }

    void runActionss()
    {
    }

    #region GPPlus
    /// <summary>
    /// Subscribes to the Play Games sign-in events while the object is enabled; OnDisable removes
    /// the same three handlers so the static events keep no reference to a disabled menu.
    /// </summary>
    void OnEnable()
    {
        // Listen to all the GPGManager events
        Prime31.GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
        Prime31.GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
        Prime31.GPGManager.userSignedOutEvent += ChangeSignInButton;
    }



    void HandleauthenticationFailedEvent(string obj)
    {
        Debug.Log("Authentication failed :: " + obj);
    }

    void OnDisable()
    {
        // Remove all the GPGManager events
        Prime31.GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
        Prime31.GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
        Prime31.GPGManager.userSignedOutEvent -= ChangeSignInButton;
    }

    /// <summary>
    /// Updates the sign-in button texture as soon as authentication succeeds.
    /// </summary>
    void HandleauthenticationSucceededEvent(string obj)
    {
        ChangeSignInButton();
        if (GameConfigs2015.ShowAchievementsOnSignIn)
        {
        }
        if (GameConfigs2015.ShowLeaderBoardsOnSignIn)
        {
        }
    }

    #endregion

    /// <summary>
    /// Makes exactly one of the two tractor models active: green when true, red when false.
    /// </summary>
    void SetGreenTractor(bool isGreen)
    {
        GreenTactor.SetActive(isGreen);
        RedTractor.SetActive(!isGreen);
    }

    /// <summary>
    /// Shows the native rate popup when Awake flagged it, plays the menu button animations, and
    /// 1.85 s later calls InvokeAnimationAfterDelay.
    /// </summary>
    void MainMenuAnimation()
    {
        if (CheckForRatePopUp)
        {
            if (ratepopNo == 1)
            {
            }
            NativePopUp.myScript.Show_Rate1();
        }
        Invoke("InvokeAnimationAfterDelay", 1.85f);
        _UIMenu.CallAllAnims();
    }

    void InvokeAnimationAfterDelay()
    {
        EnableREmoveAdsbuttonAnimation(true);
    }

    void EnableREmoveAdsbuttonAnimation(bool IStrue)
    {
    }


    void EnableTouch()
    {
        GlobalVariables.mb_TouchEnabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Taps are ignored while a transition has switched touch off.
        if (!GlobalVariables.mb_TouchEnabled)
            return;

        // Only the first touch is read. A touch that ends more than 10 pixels from where it began
        // counts as a drag and is dropped; a shorter one is passed on as a tap.
        Touch[] myTouches = Input.touches;
        if (myTouches.Length > 0)
        {
            Touch pT = myTouches[0];
            if (pT.phase == TouchPhase.Began)
            {
                _stPos = Input.mousePosition;
                isTouchDrag = false;
            }

            if (pT.phase == TouchPhase.Ended)
            {
                _enPos = Input.mousePosition;
                if (Mathf.Abs(Vector3.Distance(_stPos, _enPos)) > 10)
                {
                    isTouchDrag = true;
                }
                if (!isTouchDrag)
                {
                    InputHandler(Input.mousePosition);
                }
                isTouch = false;
                isTouchDrag = false;
            }
        }
    }

    /// <summary>
    /// Casts a ray from the menu camera up to 100 units and sends the name of the first collider it
    /// hits to OnButtonClick, so collider names serve as button IDs.
    /// </summary>
    void InputHandler(Vector3 pos)
    {
        Ray ray = _gCameraObj.GetComponent<Camera>().ScreenPointToRay(pos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 100))
        {
            OnButtonClick(hit.collider.name);
        }
    }

    /// <summary>
    /// Every "ZombieSelect_n" name goes to checkForLevelsClick, while "FreeMode" and "Level" only
    /// switch touch off.
    /// </summary>
    void OnTouchSprite(string _str)
    {
        switch (_str)
        {
            case "FreeMode":
                GlobalVariables.mb_TouchEnabled = false;
                break;

            case "Level":
                GlobalVariables.mb_TouchEnabled = false;
                break;
            case "ZombieSelect_1":
                checkForLevelsClick(1);
                break;
            case "ZombieSelect_2":
                checkForLevelsClick(2);
                break;
            case "ZombieSelect_3":
                checkForLevelsClick(3);
                break;
            case "ZombieSelect_4":
                checkForLevelsClick(4);
                break;
            case "ZombieSelect_5":
                checkForLevelsClick(5);
                break;
            case "ZombieSelect_6":
                checkForLevelsClick(6);
                break;
            case "ZombieSelect_7":
                checkForLevelsClick(7);
                break;
            case "ZombieSelect_8":
                checkForLevelsClick(8);
                break;
            case "ZombieSelect_9":
                checkForLevelsClick(9);
                break;
            case "ZombieSelect_10":
                checkForLevelsClick(10);
                break;
            case "ZombieSelect_11":
                checkForLevelsClick(11);
                break;
            case "ZombieSelect_12":
                checkForLevelsClick(12);
                break;
            case "ZombieSelect_13":
                checkForLevelsClick(13);
                break;
            case "ZombieSelect_14":
                checkForLevelsClick(14);
                break;
            case "ZombieSelect_15":
                checkForLevelsClick(15);
                break;
        }
    }

    /// <summary>
    /// The level number is taken from the swipe control's current value plus one, whatever number
    /// was passed in. Example: a currentValue of 2 selects level 3, which starts only if at least 3
    /// levels are unlocked; otherwise the method returns without changing anything.
    /// </summary>
    void checkForLevelsClick(int selected)
    {
        selected = SwipeControl.mee.currentValue + 1;
        if (selected == SwipeControl.mee.currentValue + 1)
        {
            if(selected>PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels))
            {
                return;
            }
            // Stores the free mode and the chosen level in the globals for the next scene, starts
            // the fade-out and scene load, and parks the swipe control and its camera the same way
            // OnLevelCloseClick does.
            GlobalVariables.mb_TouchEnabled = false;
            GlobalVariables.mGameMode = eGAMEPLAY_MODE.FREE_MODE;
            GlobalVariables.iCurrentLevel = selected;
            OnFreeModeClick();
            _sSwipeControl.currentValue = -10;
            _gSwipeCamera.GetComponent<Camera>().enabled = false;
        }
    }

    public void OnButtonClick(string _ButtonName)
    {
        // Nothing responds while a transition has switched touch off.
        if (!GlobalVariables.mb_TouchEnabled)
            return;

        // This check does not return, so after it the page switch below still sees the same button
        // name.
        if (isUnlockPopup)
        {
            if (_ButtonName == "Yes")
            {
                OnYesUnlockClick();
            }
            else if (_ButtonName == "No")
            {
                OnNoUnlockclick();
            }
        }

        switch (mSelectedPage)
        {
            case ePAGESELECTED.Menu:
                if (_ButtonName == "Play")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    SetGreenTractor(true);
                    OnPlayClick();
                }
                else if (_ButtonName == "Store")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    SetGreenTractor(false);
                    OnStoreButtonClick();
                }
                else if (_ButtonName == "Settings")
                {
                    Debug.Log("Settings -- ");
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    SetGreenTractor(true);
                    OnSettingsButtonClick();
                }
                else if (_ButtonName == "LeaderBoard")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    Debug.Log("Move to Leaderboard --");
                    AdsManager.mee.ShowLeaderBoard();
                }
                else if (_ButtonName == "Achievements")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    Debug.Log("Move to Achievements --");
                    AdsManager.mee.ShowAchievements();
                }
                else if (_ButtonName == "SignIn")
                {
                    // Starts Play Games authentication and refreshes the button; the success event
                    // and the one-second polling in ChangeSignInButton update it again later.
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    AdsManager.mee.Authenticate();

                    ChangeSignInButton();
                }
                else if (_ButtonName == "Shop")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    Debug.Log("Move to Shop --");
                }
                else if (_ButtonName == "MoreGames")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    Debug.Log("MoreGames -- ");
                }
                else if (_ButtonName == "UnityBackButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    ShowExitPopUp();
                }
                else if (_ButtonName == "RemoveAds")
                {
                    // Starts a store purchase for the no-ads product; this method does not unlock
                    // anything.
                    GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.noads");
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    Debug.Log("RemoveAds -- ");
                }
                else if (_ButtonName == "DailyBonus")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    ShowDailyBonus();
                }
                else if (_ButtonName == "Share")
                {
                    gameConfigs.mee.Share(gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName,
                        gameConfigs.mee.description);
                }
                break;
            // The Store, Level, Settings and Mode pages each treat "Back" and the platform back
            // button as a close action.
            case ePAGESELECTED.Store:
                if (_ButtonName == "Back" || _ButtonName == "UnityBackButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnStoreClose();
                }

                else if (_ButtonName == "NoAdsPurchase")
                {
                    GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.noads");
                    SoundsManager.Instance.OnButtonClickPlaySound();
                }

                else if (_ButtonName == "AllVehicles")
                {
                    GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.unlockallvehicles");
                    SoundsManager.Instance.OnButtonClickPlaySound();
                }
                else if (_ButtonName == "AllVehiclesAndLevels")
                {
                    // Starts the purchase of the bundle that unlocks all levels and all vehicles.
                    GoogleIAB.purchaseProduct(
                        "com.ralvitro.farmingtractorsimulator2018.unlockalllevelsandallvechiles");
                    SoundsManager.Instance.OnButtonClickPlaySound();
                }
                break;
            case ePAGESELECTED.Level:
                if (_ButtonName == "Back" || _ButtonName == "UnityBackButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnLevelCloseClick();
                }
                else if (_ButtonName == "LevelCollider")
                {
                    // A tap on the level collider starts whichever level the swipe control has
                    // centered.
                    checkForLevelsClick(1);
                    SoundsManager.Instance.OnButtonClickPlaySound();
                }
                else if(_ButtonName== "UnlockAll")
                {
                    GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.unlockalllevels");
                }
                break;
            case ePAGESELECTED.Settings:
                if (_ButtonName == "Back" || _ButtonName == "UnityBackButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnSettingsCloseClick();
                }
                else if (_ButtonName == "Sound")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    GetComponent<MuteSound>().OnSoundButtonclick();
                }
                else if (_ButtonName == "CreditsButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnCreditsClick();
                }

                else if (_ButtonName == "PromoCode")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                }
                break;

            case ePAGESELECTED.Mode:

                if (_ButtonName == "Back" || _ButtonName == "UnityBackButton")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnModeCloseClick();
                }
                else if (_ButtonName == "Level")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    OnLevelSelectionEnable();
                }
                else if (_ButtonName == "FreeMode")
                {
                    // Free mode from the mode page stores MODE_SELECTION with no level, unlike the
                    // level path, which stores FREE_MODE and a level number.
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    GlobalVariables.mb_TouchEnabled = false;
                    GlobalVariables.mGameMode = eGAMEPLAY_MODE.MODE_SELECTION;
                    OnFreeModeClick();

                }
                break;
            case ePAGESELECTED.Shop:
                break;

            // On the exit popup, "PlayOn" or the back button returns to the menu and "Exit" quits
            // the application.
            case ePAGESELECTED.Exit:
                if (_ButtonName == "Exit")
                {
                    Debug.Log("Exit");
                    Application.Quit();
                }
                else if (_ButtonName == "PlayOn"|| _ButtonName== "UnityBackButton")
                {
                    closeExitPopUp();
                }
                else if (_ButtonName == "FeedBack")
                {
                    onFeedBackClick();
                }
                break;
            case ePAGESELECTED.Rate:
                {
                    if (_ButtonName == "Yes")
                    {
                        OnRateItclick();
                    }
                    else if (_ButtonName == "No")
                    {
                        OnNoclick();
                    }
                    else if (_ButtonName == "Later" || _ButtonName== "UnityBackButton")
                    {
                        OnLaterclick();
                    }
                    break;
                }
            case ePAGESELECTED.DailyBonus:
                // Any button whose name contains "Claim" counts as the claim button, so more than
                // one claim collider can share this handler.
                if (_ButtonName.Contains("Claim"))
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    ClaimDailyBonus();
                }
                else if (_ButtonName == "Close")
                {
                    SoundsManager.Instance.OnButtonClickPlaySound();
                    CloseDailyBonus();
                }
                break;
        }
    }

    /// <summary>
    /// Polls the sign-in state: the texture is updated and the method schedules itself again after
    /// 1 s, so the button follows sign-ins and sign-outs that happen elsewhere.
    /// </summary>
    public void ChangeSignInButton()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            _SignInToggleButton.texture = _SignInButtons[1];
        }
        else
        {
            _SignInToggleButton.texture = _SignInButtons[0];
        }
        Invoke("ChangeSignInButton", 1f);
    }
  

   

    /// <summary>
    /// Sets the page to None while the menu buttons animate out and the exit popup animates in;
    /// after 0.5 s the page becomes Exit and exit buttons start working.
    /// </summary>
    void ShowExitPopUp()
    {
        mSelectedPage = ePAGESELECTED.None;
        _UIMenu.ReverseAll();
        _UIExit.CallAllAnims();
        Invoke("SetExitStateAfterDelay", 0.5f);
    }

    /// <summary>
    /// Reverses the exit popup and brings the menu back, with the Menu page restored after 0.5 s.
    /// </summary>
    void closeExitPopUp()
    {
        mSelectedPage = ePAGESELECTED.None;
        _UIExit.ReverseAll();
        _UIMenu.CallAllAnims();
        Invoke("SetMenuStateAfterDelay", 0.5f);
    }

    /// <summary>
    /// Hides the menu and lets PopUpEntryAnimation bring in the daily bonus popup; mSelectedPage
    /// stays None here and is expected to become DailyBonus through that coroutine.
    /// </summary>
    void ShowDailyBonus()
    {
        mSelectedPage = ePAGESELECTED.None;
        _UIMenu.ReverseAll();
        StartCoroutine(_UIDailyBonus.GetComponent<PopUpEntryAnimation>().PopUpEntry(ePAGESELECTED.DailyBonus));
    }

    void CloseDailyBonus()
    {
        mSelectedPage = ePAGESELECTED.None;
        StartCoroutine(_UIDailyBonus.GetComponent<PopUpEntryAnimation>().PopUpExit());
        _UIMenu.CallAllAnims();

        Invoke("SetMenuStateAfterDelay", 0.5f);
    }

    /// <summary>
    /// Rewards by day count: day 1 gives 250 coins, rising to 2500 on day 7; any other count gives
    /// 0 but still marks the bonus claimed. Example: day 3 with 100 coins saved leaves 850 coins.
    /// </summary>
    void ClaimDailyBonus()
    {
        int days = PlayerPrefs.GetInt(GlobalVariables._dailyBonusDaysCount);
        int coinStore = 0;

        switch(days)
        {
            case 1: coinStore = 250;
                break;
            case 2: coinStore = 500;
                break;
            case 3: coinStore = 750;
                break;
            case 4: coinStore = 1000;
                break;
            case 5: coinStore = 1500;
                break;
            case 6: coinStore = 2000;
                break;
            case 7: coinStore = 2500;
                break;
        }
        coinStore += PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);
        PlayerPrefs.SetInt(GlobalVariables.sCoinsAvaliable, coinStore);
        PlayerPrefs.SetInt(GlobalVariables._dailyBonusClaimed, 1);
        CheckDailyBonusButton();
        CloseDailyBonus();
    }

    /// <summary>
    /// Retags the daily rewards button and hides its texture if no bonus is available or today's
    /// bonus is already claimed; otherwise it is left as it is.
    /// </summary>
    void CheckDailyBonusButton()
    {
        Debug.Log("****is Daily Bonus --"+ GlobalVariables.isDailyBonusAvaliable+ "----- Days Count " + PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed));
        if(!GlobalVariables.isDailyBonusAvaliable || PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed)==1)
        { 
         _DailyRewardsBtn.gameObject.tag = "BG";
         _DailyRewardsBtn.GetComponent<GUITexture>().enabled = false;
        }
    }

    void SetMenuStateAfterDelay()
    {
        mSelectedPage = ePAGESELECTED.Menu;
    }

    void SetExitStateAfterDelay()
    {
        mSelectedPage = ePAGESELECTED.Exit;
    }

    void SetDailyBonusStateAfterDelay()
    {
        mSelectedPage = ePAGESELECTED.DailyBonus;
    }

    #region Button Methods
    /// <summary>
    /// Mode page timing: the camera pulls back over 1 s, the tractor starts toward the center at
    /// 0.5 s, the camera zooms in from 1.25 s and touch returns when that move ends at about 2.25
    /// s; the mode buttons animate in at 1 s.
    /// </summary>
    void OnPlayClick()
    {
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Mode;
        EnableREmoveAdsbuttonAnimation(false);
        _UIMenu.ReverseAll();
        EnableModeOnZoomOut();
        CameraMovementToModePage();
        Invoke("EnableModeUIAnimation", 1f);
    }

    void EnableModeUIAnimation()
    {
        _UIMode.CallAllAnims();
    }

    /// <summary>
    /// Returns to the menu; touch stays off until OnMainMenuCameraMoved enables it about 3 s later.
    /// </summary>
    void OnModeCloseClick()
    {
        _UIMode.ReverseAll();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Menu;
        CameraMoveToMainCameraPos();
    }

    /// <summary>
    /// The camera zooms out, the tractor drives off at 1 s and snaps back to the start at 3.1 s,
    /// and at 3.75 s EnableLevelsUI brings in the level page.
    /// </summary>
    void OnLevelSelectionEnable()
    {
        GlobalVariables.mb_TouchEnabled = false;
        _UIMode.ReverseAll();
        mSelectedPage = ePAGESELECTED.Level;
        CameraMoveToZoomOutPos();

        Invoke("EnableLevelsUI", 3.75f);
    }

    /// <summary>
    /// Switches to the red tractor, shows the level objects and drives the tractor to the center,
    /// with touch returning when the zoom-in ends about 1.75 s later.
    /// </summary>
    void EnableLevelsUI()
    {
        SetGreenTractor(false);
        uiObjectTobeEnabled(ePAGESELECTED.Level);
        EnableTractorCenterMovement();

        // Counts openings of the level page; on every third (3, 6, 9...) the unlock-all-levels
        // offer appears, but only when more than 2 levels are unlocked and not all of them.
        int j = PlayerPrefs.GetInt("Farming_LevelUnlockPopUp");
        j++;
        PlayerPrefs.SetInt("Farming_LevelUnlockPopUp", j);

        if (j % 3 == 0 && PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) < GlobalVariables.iTotalLevels
            && PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) > 2)
        {
            NativePopUp.myScript.UnLockAllLevels();
        }


        isUnlockPopup = false;
        _LevelsUnlockPopUp.SetActive(false);
        // Level buttons and swipe input start 2.3 s later, once the camera is in place.
        Invoke("EnableLevels", 2.3f);
    }

    /// <summary>
    /// Turns on the swipe camera and puts the swipe control on its first entry, value 0, which
    /// checkForLevelsClick reads as level 1.
    /// </summary>
    void EnableLevels()
    {
        _UILevels.CallAllAnims();
        _gSwipeCamera.GetComponent<Camera>().enabled = true;
        _sSwipeControl.currentValue = 0;
    }

    /// <summary>
    /// Fades the screen to 0.85 over 1 s and stores "VehicleSelectionPage" as the next scene;
    /// ChangeScene then opens the loading scene after that 1 s.
    /// </summary>
    void OnFreeModeClick()
    {
        iTween.CameraFadeAdd(_CameraFadeTexture);
        iTween.CameraFadeTo(0.85f, 1f);
        GlobalVariables.sSceneToBeLoaded = "VehicleSelectionPage";
        Invoke("ChangeScene", 1f);
    }

    void ChangeScene()
    {
        // The touch flag lives in GlobalVariables and outlasts this scene, so it is turned back on
        // before the load.
        EnableTouch();
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// Reverse of the level page: the swipe input is parked, the camera zooms out and the tractor
    /// leaves at 1 s; the green tractor returns at 1 s, the mode objects show at 3 s, the tractor
    /// drives in at 3.5 s and the mode buttons animate at 5.5 s.
    /// </summary>
    void OnLevelCloseClick()
    {
        _sSwipeControl.currentValue = -10;
        _gSwipeCamera.GetComponent<Camera>().enabled = false;
        _UILevels.ReverseAll();
        CameraMoveToZoomOutPos();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Mode;
        Invoke("SetTractorForMode", 1f);
        Invoke("EnableTractorCenterMovement", 3.5f);
        Invoke("EnableModeOnZoomOut", 3f);
        Invoke("EnableModeUIAnimation", 5.5f);
    }

    void SetTractorForMode()
    {
        SetGreenTractor(true);
    }

    void SetTractorForLevleselection()
    {
        SetGreenTractor(true);
    }

    /// <summary>
    /// Shows only the mode page objects.
    /// </summary>
    void EnableModeOnZoomOut()
    {
        uiObjectTobeEnabled(ePAGESELECTED.Mode);
    }

    /// <summary>
    /// Settings and Store share the same camera and tractor sequence as the mode page; only the
    /// objects shown and the button animation set differ, starting 1.75 s after the click.
    /// </summary>
    void OnSettingsButtonClick()
    {
        EnableREmoveAdsbuttonAnimation(false);
        _UIMenu.ReverseAll();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Settings;
        CameraMovementToModePage();
        uiObjectTobeEnabled(ePAGESELECTED.Settings);
        Invoke("EnableSettingsUI", 1.75f);
    }

    void EnableSettingsUI()
    {
        _UISettings.CallAllAnims();
    }

    /// <summary>
    /// Puts the credits button and shader back to the hidden state before leaving settings.
    /// </summary>
    void OnSettingsCloseClick()
    {
        ResetShaderForCredits();
        _UISettings.ReverseAll();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Menu;
        CameraMoveToMainCameraPos();
    }

    void OnPromoClick()
    {
    }

    void OnSoundButton()
    {
    }

    /// <summary>
    /// Toggles the credits: the button slides between two local positions over 0.5 s while
    /// "_ProgressRev" goes from 1 to 0 when showing and from 0 to 1 when hiding. Touch is off until
    /// OnProgressionComplete runs at the end.
    /// </summary>
    void OnCreditsClick()
    {
        GlobalVariables.mb_TouchEnabled = false;
        if (isShowCredits)
        {
            isShowCredits = false;
            iTween.MoveTo(_CreditsButton, iTween.Hash("position", new Vector3(-0.15f, 1.11148f, -1.925833f),
              "time", 0.5f,
              "easetype", iTween.EaseType.easeInOutQuart,
              "islocal", true));

            iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f,
                "easetype", iTween.EaseType.easeInOutQuart, "onupdate", "SetValueForShader"
                , "oncomplete", "OnProgressionComplete", "oncompletetarget", gameObject));
        }
        else
        {
            isShowCredits = true;
            iTween.MoveTo(_CreditsButton, iTween.Hash("position", new Vector3(-0.26f, 1.128412f, 0.6550345f),
              "time", 0.5f,
              "easetype", iTween.EaseType.easeInOutQuart,
              "islocal", true));

            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 0.5f,
                "easetype", iTween.EaseType.easeInOutQuart, "onupdate", "SetValueForShader"
                , "oncomplete", "OnProgressionComplete", "oncompletetarget", gameObject));
        }
    }
    void OnProgressionComplete()
    {
        GlobalVariables.mb_TouchEnabled = true;
    }

    /// <summary>
    /// Called by iTween ValueTo on each update with the current value between 0 and 1.
    /// </summary>
    void SetValueForShader(float val)
    {
        _progressBarShader.SetFloat("_ProgressRev", val);
    }

    /// <summary>
    /// Puts the credits button at the same local position, and the shader at the same value 1, that
    /// the hide animation ends on.
    /// </summary>
    void ResetShaderForCredits()
    {
        _CreditsButton.transform.localPosition = new Vector3(-0.15f, 1.11148f, -1.925833f);
        _progressBarShader.SetFloat("_ProgressRev", 1f);
    }

    void OnStoreButtonClick()
    {
        EnableREmoveAdsbuttonAnimation(false);
        _UIMenu.ReverseAll();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Store;
        CameraMovementToModePage();
        uiObjectTobeEnabled(ePAGESELECTED.Store);
        Invoke("EnableStoreUI", 1.75f);
    }

    void EnableStoreUI()
    {
        _UIStore.CallAllAnims();
    }

    void OnStoreClose()
    {
        _UIStore.ReverseAll();
        GlobalVariables.mb_TouchEnabled = false;
        mSelectedPage = ePAGESELECTED.Menu;
        CameraMoveToMainCameraPos();
    }
    #endregion

    #region Level Movement Animations
    /// <summary>
    /// Moves and turns the camera to the zoom-out pose over 1 s, then starts the tractor toward the
    /// center halfway through.
    /// </summary>
    void CameraMovementToModePage()
    {
        iTween.MoveTo(_gCameraObj, iTween.Hash("position", posTractorZoomOutCamera.position,
            "time", 1f,
            "easetype", iTween.EaseType.easeInOutCubic));

        iTween.RotateTo(_gCameraObj, iTween.Hash("rotation", posTractorZoomOutCamera.eulerAngles,
             "time", 1f,
             "easetype", iTween.EaseType.easeInOutCubic));

        Invoke("EnableTractorCenterMovement", 0.5f);
    }

    /// <summary>
    /// Drives the tractor to the center, then 0.75 s later starts the camera zoom-in, whose end
    /// callback turns touch back on.
    /// </summary>
    public void EnableTractorCenterMovement()
    {
        TractorMoveToCenter();
        Invoke("CameraMovementToTractorZoomInPos", 0.75f);
    }

    void CameraMovementToTractorZoomInPos()
    {
        iTween.MoveTo(_gCameraObj, iTween.Hash("position", posTractorZoomInCamera.position,
         "time", 1f,
         "easetype", iTween.EaseType.easeInOutQuart,
          "oncomplete", "ZoomInComplete",
            "oncompletetarget", gameObject));
    }

    public void ZoomInComplete()
    {
        EnableTouch();
    }

    /// <summary>
    /// Pulls the camera back over 1 s, then drives the tractor to the end point.
    /// </summary>
    void CameraMoveToZoomOutPos()
    {
        iTween.MoveTo(_gCameraObj, iTween.Hash("position", posTractorZoomOutCamera.position,
          "time", 1f,
          "easetype", iTween.EaseType.easeInOutQuart));
        Invoke("TractorMoveToEndPoint", 1f);
    }

    //for main menu
    void CameraMoveToMainCameraPos()
    {
        iTween.MoveTo(_gCameraObj, iTween.Hash("position", posMainCamera.position,
          "time", 1.5f,
          "easetype", iTween.EaseType.easeInOutCubic));

        iTween.RotateTo(_gCameraObj, iTween.Hash("rotation", posMainCamera.eulerAngles,
             "time", 1.5f,
             "easetype", iTween.EaseType.easeInOutCubic));
        // The 2 s wait runs past the 1.5 s camera move, so the menu animation starts only after
        // the camera has arrived.
        Invoke("OnMainMenuCameraMoved", 2f);
    }

    /// <summary>
    /// Brings the menu buttons back, snaps the tractor to the start point for the next drive-in,
    /// and turns touch on after 1 s.
    /// </summary>
    public void OnMainMenuCameraMoved()
    {
        Invoke("InvokeAnimationAfterDelay", 1f);
        _UIMenu.CallAllAnims();
        TractorMoveToStartPoint();
        Invoke("EnableTouch", 1f);
    }

    /// <summary>
    /// Turns off all four page roots and then turns on the one that matches; any other value, such
    /// as Menu, leaves all four off.
    /// </summary>
    void uiObjectTobeEnabled(ePAGESELECTED eSP)
    {
        _gMode.SetActive(false);
        _gLevels.SetActive(false);
        _gSettings.SetActive(false);
        _gStore.SetActive(false);
        switch (eSP)
        {
            case ePAGESELECTED.Level:
                _gLevels.SetActive(true);
                break;
            case ePAGESELECTED.Mode:
                _gMode.SetActive(true);
                break;
            case ePAGESELECTED.Settings:
                _gSettings.SetActive(true);
                break;
            case ePAGESELECTED.Store:
                _gStore.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Drives the tractor to the center at constant speed over 1 s, spinning each wheel by 3 units
    /// on X in the same time.
    /// </summary>
    void TractorMoveToCenter()
    {
        iTween.MoveTo(_gTractorWithBoard, iTween.Hash("position", posTractorCenter.position,
          "time", 1f,
          "easetype", iTween.EaseType.linear));

        for (int i = 0; i < _Wheels.Length; i++)
        {
            iTween.RotateBy(_Wheels[i], iTween.Hash(
                "amount", new Vector3(3, 0, 0)
                , "time", 1
                , "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Drives the tractor to the end point with a spring ease, then teleports it back to the start
    /// 2.1 s later so it can drive in again.
    /// </summary>
    void TractorMoveToEndPoint()
    {
        iTween.MoveTo(_gTractorWithBoard, iTween.Hash("position", posTractorEnd.position,
        "time", 1f,
        "easetype", iTween.EaseType.spring));

        for (int i = 0; i < _Wheels.Length; i++)
        {
            iTween.RotateBy(_Wheels[i], iTween.Hash(
                "amount", new Vector3(3, 0, 0)
                , "time", 1
                , "easetype", iTween.EaseType.spring));
        }
        Invoke("TractorMoveToStartPoint", 2.1f);
    }

    void TractorMoveToStartPoint()
    {
        _gTractorWithBoard.transform.position = posTractorStart.position;
    }
    #endregion

    public void resetButtonVisibility()
    {
        if (PlayerPrefs.GetString(GlobalVariables.sRemoveAdsPurchased) == "TRUE")
        {
          
        }

        if (PlayerPrefs.GetString(GlobalVariables.sRemoveAdsPurchased) == "TRUE")
        {
           
        }

        if (PlayerPrefs.GetString(GlobalVariables.sRemoveAdsPurchased) == "TRUE")
        {
           
        }
    }

    /// <summary>
    /// Makes the first TotalUnlockedLevels level sprites opaque and the rest half transparent.
    /// Example: with 3 levels unlocked, entries 0 to 2 are opaque and entry 3 onward has alpha 0.5.
    /// </summary>
    void onSetUnlocked()
    {
        int TotalUnlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels);
        for (int i = 0; i < _SpritesToChangeOpacity.Length; i++)
        {
            if (i >= TotalUnlockedLevels)
            {
                _SpritesToChangeOpacity[i].color = new Color(1, 1, 1, 0.5f);
            }
            else
            {
                _SpritesToChangeOpacity[i].color = new Color(1, 1, 1, 1f);
            }
        }
    }

    /// <summary>
    /// Saves the full level count as unlocked and refreshes the level sprite opacity.
    /// </summary>
    void OnUnlockAllSucceded()
    {
        Debug.Log("Unlock all");
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
        onSetUnlocked();
    }
    void OnUnlockAllClick()
    {
        Debug.Log("Unlock all Click");
        PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
        CheckForButtonVisibilities();
    }

    /// <summary>
    /// Hides the purchase buttons whose content is already owned. The shop's levels-and-vehicles
    /// button is hidden only when all levels and all vehicles are unlocked. Afterwards it rechecks
    /// the level-unlock achievements and the sprite opacity.
    /// </summary>
    public void CheckForButtonVisibilities()
    {
        if(PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles)==1)
        {
            _unlockAllVehiclesButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) == GlobalVariables.iTotalLevels)
        {
           _UnloackAllLevelsButton_LevleSelect.SetActive(false);
            if(PlayerPrefs.GetInt(GlobalVariables.sUnlockAllVehicles)==1)
            {
                _UnloackAllLevelsButton_shop.SetActive(false);
            }
        }
        if (PlayerPrefs.GetString("NoAds") == "true")
        {
            _RemoveAdsMenu.GetComponent<GUITexture>().enabled = false;
            _RemoveAdsStore.SetActive(false);
        }
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_5Levels);
        AchievementsHandler.Instance.CheckForAchievements(eACHIEVEMENT_TAGS.Unlock_AllLevels);
        onSetUnlocked();
    }

    /// <summary>
    /// Copies the in-app prices from the globals to the price labels. Each extra label reads its
    /// price from PlayerPrefs, using the SKU five places further on in allSkus as the key, and
    /// shows "Buy" if none is saved.
    /// </summary>
    public void SetCostForInappButtons()
    {
        Debug.Log("Cost Change");
        _NoAdsCost.text = GlobalVariables._sNoAdsString;
        _AllVehiclesCost.text = GlobalVariables._sAllVehiclesString;
        _AllVehAndLevelCost.text= GlobalVariables._sAllLevelsAndVehiclesString;
        for (int i=0;i<BuyPricesMesh.Length;i++)
        {
                BuyPricesMesh[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i+5], "Buy");
        }
    }
    #region For Rate popup Call
    void ratePopUpEnable()
    {
        mSelectedPage = ePAGESELECTED.Rate;
        _ratePopUP.CallAllAnims();

    }

    /// <summary>
    /// Saves the game as rated, which stops Awake from flagging the rate popup again, and opens the
    /// rating link.
    /// </summary>
    void OnRateItclick()
    {
        PlayerPrefs.SetInt("RateGame", 1);
        CloseRatePopUp();
        AdsManager.mee.rateMeURL();
        Debug.Log("Rate called");
    }

    /// <summary>
    /// "No" and "Later" keep the game unrated, so the popup can still come back on a later
    /// qualifying entry, and set the "CallRateAfterExit" flag.
    /// </summary>
    void OnNoclick()
    {
        PlayerPrefs.SetInt("RateGame", 0);
        PlayerPrefs.SetInt("CallRateAfterExit", 1);
        CloseRatePopUp();
    }
    void OnLaterclick()
    {
        PlayerPrefs.SetInt("RateGame", 0);
        PlayerPrefs.SetInt("CallRateAfterExit", 1);
        CloseRatePopUp();
    }
    /// <summary>
    /// Clears the popup flag before calling MainMenuAnimation, so that call brings back the menu
    /// buttons without showing the rate popup again.
    /// </summary>
    void CloseRatePopUp()
    {
        CheckForRatePopUp = false;
        mSelectedPage = ePAGESELECTED.Menu;
        _ratePopUP.ReverseAll();
        MainMenuAnimation();
    }
   #endregion
   #region unlock popup 

    /// <summary>
    /// Starts the unlock-all-levels purchase and closes the popup; the levels are unlocked only by
    /// code that runs when the purchase succeeds.
    /// </summary>
    void OnYesUnlockClick()
    {
        GoogleIAB.purchaseProduct("com.ralvitro.farmingtractorsimulator2018.unlockalllevels");
        CloseUnlockPopup();
    }

    void OnNoUnlockclick()
    {
        CloseUnlockPopup();
    }

    /// <summary>
    /// Closes the unlock popup, shows the level objects again and brings the level page input back
    /// after 0.1 s.
    /// </summary>
    void CloseUnlockPopup()
    {
        isUnlockPopup = false;
        _LevelsUnlockPopUp.SetActive(false);
        uiObjectTobeEnabled(ePAGESELECTED.Level);
        Invoke("EnableLevels", 0.1f);
    }
    #endregion

    void onFeedBackClick()
    {
        // Opens a feedback mail with a fixed subject and an empty body.
        GameConfigs2015.mee.sendGmailFeebBack("Feedback Farm Tractor Simulator 18", "");
    }

}
