// Stand-in for the PlayerPrefsX helper: keeps an array in one PlayerPrefs string.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, string.Join("|", stringArray));
        return true;
    }
}
