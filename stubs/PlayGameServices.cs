// Stand-in for the Google Play Games plug-in (PlayGameServices, GPGManager). There is no game
// service here: authenticate signs in the machine's user and signOut signs out, each raising its
// event; the show, submit and unlock calls print what they were given.
using System;
using UnityEngine;

public static class GPGManager
{
    public static event Action<string> authenticationSucceededEvent;
    public static event Action<string> authenticationFailedEvent;
    public static event Action userSignedOutEvent;

    internal static void SignedIn(string player) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(player); }
    internal static void SignedOut() { if (userSignedOutEvent != null) userSignedOutEvent(); }
}

public static class PlayGameServices
{
    private static string player;

    public static bool isSignedIn() { return player != null; }

    public static void authenticate()
    {
        player = Environment.UserName;
        Debug.Log("[PlayGameServices] signed in as " + player);
        GPGManager.SignedIn(player);
    }

    public static void signOut()
    {
        player = null;
        Debug.Log("[PlayGameServices] signed out");
        GPGManager.SignedOut();
    }

    public static void showAchievements() { Debug.Log("[PlayGameServices] showAchievements"); }
    public static void showLeaderboards() { Debug.Log("[PlayGameServices] showLeaderboards"); }
    public static void submitScore(string leaderboardId, long score) { Debug.Log("[PlayGameServices] submitScore " + leaderboardId + " " + score); }
    public static void unlockAchievement(string achievementId) { Debug.Log("[PlayGameServices] unlockAchievement " + achievementId); }
}
