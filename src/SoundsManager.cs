/*
 * Plays the button and shutter clips through one AudioSource and publishes itself as Instance in
 * Awake.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public static SoundsManager Instance;

    [SerializeField]
    AudioSource _Source;
    [SerializeField]
    AudioClip _ButtonClick;
    [SerializeField]
    AudioClip _ShutterClose;
    [SerializeField]
    AudioClip _ShutterOpen;

    void Awake()
    {
        Instance = this;
    }

    public void OnButtonClickPlaySound()
    {
        Play(_ButtonClick);
    }

    public void OnShutterCloseSound()
    {
        Play(_ShutterClose);
    }

    public void OnShutterOpenSound()
    {
        Play(_ShutterOpen);
    }

    void Play(AudioClip clip)
    {
        // The flag that MuteSound sets silences every clip; PlayOneShot lets a new clip sound over
        // one still playing.
        if (!StaticVariables.soundOff)
        {
            _Source.PlayOneShot(clip);
        }
    }
}
