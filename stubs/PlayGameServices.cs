// Stand-in for the Play Games services plug-in: it never signs in. Signing in raises
// authenticationFailedEvent; the other calls print what was asked.
using System;
using UnityEngine;

namespace Prime31
{
    public static class GPGManager
    {
        public static Action<string> authenticationSucceededEvent, authenticationFailedEvent;
        public static Action userSignedOutEvent;
    }

    public static class PlayGameServices
    {
        public static bool isSignedIn() => false;

        public static void authenticate()
        {
            Engine.Print("play games: sign in");
            GPGManager.authenticationFailedEvent?.Invoke("sign-in is not available here");
        }

        public static void showLeaderboards() => Engine.Print("play games: show leaderboards");

        public static void showAchievements() => Engine.Print("play games: show achievements");

        public static void unlockAchievement(string achievementId) => Engine.Print("play games: unlock achievement " + achievementId);
    }
}
