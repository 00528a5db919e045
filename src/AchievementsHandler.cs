/*
 * Checks achievement conditions against saved progress and unlocks the matching Play Games
 * achievement. Awake publishes the component as Instance. CheckForAchievements reads either the
 * unlocked-level count or one or two per-category PlayerPrefs strings. When the condition holds,
 * it sends the tag's enum name as the achievement ID through Prime31's PlayGameServices.
 */
using System.Linq;
using UnityEngine;

public class AchievementsHandler : MonoBehaviour
{
    public static AchievementsHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Unlocks the achievement through Play Games when its condition is met.</summary>
    public void CheckForAchievements(eACHIEVEMENT_TAGS tag)
    {
        int unlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels);
        bool isMet = false;
        switch (tag)
        {
            case eACHIEVEMENT_TAGS.Unlock_5Levels:
                // Five or more unlocked levels meet it: 5 does, 4 does not, and a missing key
                // reads as 0.
                isMet = unlockedLevels >= 5;
                break;
            case eACHIEVEMENT_TAGS.Unlock_AllLevels:
                isMet = unlockedLevels >= GlobalVariables.iTotalLevels;
                break;
            case eACHIEVEMENT_TAGS.Unlock_Vehicles:
                // Needs both the tractor and the mini truck strings to be complete.
                isMet = AllUnlocked("EnabledTractorsString") && AllUnlocked("EnabledMiniTruckString");
                break;
            case eACHIEVEMENT_TAGS.Unlock_Plowers:
                isMet = AllUnlocked("EnabledPlowersString");
                break;
            case eACHIEVEMENT_TAGS.Unlock_Seeders:
                isMet = AllUnlocked("EnabledSeedersString");
                break;
            case eACHIEVEMENT_TAGS.Unlock_Trailers:
                isMet = AllUnlocked("EnabledTrailorString");
                break;
            case eACHIEVEMENT_TAGS.Unlock_WheatHarvesters:
                isMet = AllUnlocked("EnabledWheatHarvesterString");
                break;
            case eACHIEVEMENT_TAGS.Unlock_CornHarvesters:
                isMet = AllUnlocked("EnabledCornHarvesterString");
                break;
        }
        // A tag with no case leaves isMet false, so nothing is sent.
        if (isMet)
        {
            Prime31.PlayGameServices.unlockAchievement(tag.ToString());
        }
    }

    /// <summary>
    /// True only for a nonempty string made entirely of '1' characters: "111" passes, "110" fails,
    /// and a missing key reads as empty and fails.
    /// </summary>
    static bool AllUnlocked(string enabledString)
    {
        string value = PlayerPrefs.GetString(enabledString);
        return value.Length > 0 && value.All(c => c == '1');
    }
}
