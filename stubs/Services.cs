// Stand-ins for the analytics, social-buttons and ad plug-ins: they print what was asked and send
// nothing anywhere.
using UnityEngine;

public class Analytics : MonoBehaviour
{
    public static Analytics gua;

    void Awake() => gua = this;

    public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue) =>
        Engine.Print($"analytics: {eventCategory} {eventAction} {eventLabel} {eventValue}");
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake() => mee = this;

    public void ShoweButtons() => Engine.Print("social buttons: shown");
}

public static class AdNetwork
{
    public static void ShowInterstitial(string placement) => Engine.Print("ad: interstitial " + placement);
}
