/*
 * Groups the menu's ad and Play Games calls under the static mee, set in Awake; MenuAd shows the
 * menu interstitial unless PlayerPrefs NoAds is exactly "true", and it never reads its level
 * argument.
 */
using UnityEngine;
using Prime31;

public class AdsManager : MonoBehaviour
{
    public static AdsManager mee;

    void Awake()
    {
        mee = this;
    }

    public void MenuAd(int level)
    {
        if (PlayerPrefs.GetString("NoAds") != "true")
        {
            AdNetwork.ShowInterstitial("menu");
        }
    }

    public void ShowLeaderBoard()
    {
        PlayGameServices.showLeaderboards();
    }

    public void ShowAchievements()
    {
        PlayGameServices.showAchievements();
    }

    public void Authenticate()
    {
        PlayGameServices.authenticate();
    }

    public void rateMeURL()
    {
        NativePopUp.myScript.Yes_Show_Rate1();
    }
}
