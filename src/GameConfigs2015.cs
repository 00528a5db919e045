/*
 * Publishes itself as mee and holds the feedback address and the sign-in flags that other scripts
 * read.
 */
using System;
using UnityEngine;

public class GameConfigs2015 : MonoBehaviour
{
    public static GameConfigs2015 mee;
    public static bool ShowAchievementsOnSignIn;
    public static bool ShowLeaderBoardsOnSignIn;
    // Empty, so NativePopUp uses its own rate text.
    public static string Rate_text = "";

    [SerializeField]
    string _FeedbackEmail;

    void Awake()
    {
        mee = this;
    }

    public void sendGmailFeebBack(string subject, string body)
    {
        // Subject and body are percent-escaped so that spaces, & or ? cannot break the mailto
        // query: "a&b" becomes "a%26b".
        Application.OpenURL("mailto:" + _FeedbackEmail + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
    }
}
