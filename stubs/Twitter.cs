// Stand-in for the Twitter plug-in (TwitterAndroid, TwitterManager). There is no Twitter here:
// once initialized with a consumer key, the login dialog signs in the machine's user and logout
// drops the session. TWITTER_LOGIN_ERROR makes every login fail with it.
using System;
using UnityEngine;

public static class TwitterManager
{
    public static event Action<string> loginSucceededEvent;
    public static event Action<string> loginFailedEvent;

    internal static void LoginSucceeded(string user) { if (loginSucceededEvent != null) loginSucceededEvent(user); }
    internal static void LoginFailed(string error) { if (loginFailedEvent != null) loginFailedEvent(error); }
}

public static class TwitterAndroid
{
    public static string loginError = Environment.GetEnvironmentVariable("TWITTER_LOGIN_ERROR");
    private static string consumerKey;
    private static string user;

    public static void init(string key, string secret) { consumerKey = key; }

    public static void showLoginDialog()
    {
        if (!string.IsNullOrEmpty(loginError) || consumerKey == null)
        {
            Debug.Log("[Twitter] login failed");
            TwitterManager.LoginFailed(consumerKey == null ? "Twitter is not initialized." : loginError);
            return;
        }
        user = Environment.UserName;
        Debug.Log("[Twitter] " + user + " logged in");
        TwitterManager.LoginSucceeded(user);
    }

    public static bool isLoggedIn() { return user != null; }

    public static void logout()
    {
        user = null;
        Debug.Log("[Twitter] logged out");
    }
}
