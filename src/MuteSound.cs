/*
 * Keeps the shared sound-off flag under the SoundOff key: Awake loads it (1 means off, a missing
 * key means on), and the sound button flips and saves it.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{
    const string SoundOffKey = "SoundOff";

    void Awake()
    {
        StaticVariables.soundOff = PlayerPrefs.GetInt(SoundOffKey) == 1;
    }

    public void OnSoundButtonclick()
    {
        StaticVariables.soundOff = !StaticVariables.soundOff;
        PlayerPrefs.SetInt(SoundOffKey, StaticVariables.soundOff ? 1 : 0);
    }
}
