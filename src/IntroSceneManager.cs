using System;
using UnityEngine;

/// <summary>The first scene's script: starts a launch and goes on to the menu through the loading scene.</summary>
public class IntroSceneManager : MonoBehaviour
{
    const string DailyBonusDayKey = "DailyBonusDay";

    void Start()
    {
        GlobalVariables.mb_IsIntroScene = true;
        // The menu plays its intro, and counts the launch for the rate prompt, only while this is 0.
        PlayerPrefs.SetInt("ISFromLoadingPage", 0);
        CheckDailyBonusDay();
        GlobalVariables.sSceneToBeLoaded = "MenuScene";
        Application.LoadLevel("LoadingScene");
    }

    /// <summary>
    /// On the first start of a calendar day the bonus moves on to the next day, 1 to 7 and round
    /// again, and is unclaimed.
    /// </summary>
    void CheckDailyBonusDay()
    {
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString(DailyBonusDayKey) != today)
        {
            int days = PlayerPrefs.GetInt(GlobalVariables._dailyBonusDaysCount) + 1;
            if (days > 7)
            {
                days = 1;
            }
            PlayerPrefs.SetInt(GlobalVariables._dailyBonusDaysCount, days);
            PlayerPrefs.SetInt(GlobalVariables._dailyBonusClaimed, 0);
            PlayerPrefs.SetString(DailyBonusDayKey, today);
        }
        GlobalVariables.isDailyBonusAvaliable = PlayerPrefs.GetInt(GlobalVariables._dailyBonusClaimed) == 0;
    }
}
