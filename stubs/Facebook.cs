// Stand-in for the Facebook plug-in (FacebookAndroid, FacebookManager, Facebook.instance). There is
// no Facebook here: login signs in the machine's user with a session token and logout drops it;
// the "me" request answers that user's name. FACEBOOK_LOGIN_ERROR makes every login fail with it.
using System;
using System.Collections;
using UnityEngine;

public static class FacebookManager
{
    public static event Action sessionOpenedEvent;
    public static event Action<string> loginFailedEvent;

    internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
    internal static void LoginFailed(string error) { if (loginFailedEvent != null) loginFailedEvent(error); }
}

public static class FacebookAndroid
{
    public static string loginError = Environment.GetEnvironmentVariable("FACEBOOK_LOGIN_ERROR");
    private static string appId;
    private static string accessToken;

    public static void init(string applicationId) { appId = applicationId; }

    public static void login()
    {
        if (!string.IsNullOrEmpty(loginError) || appId == null)
        {
            Debug.Log("[Facebook] login failed");
            FacebookManager.LoginFailed(appId == null ? "Facebook is not initialized." : loginError);
            return;
        }
        accessToken = Guid.NewGuid().ToString("N");
        Debug.Log("[Facebook] " + Environment.UserName + " logged in");
        FacebookManager.SessionOpened();
    }

    public static void logout()
    {
        accessToken = null;
        Debug.Log("[Facebook] logged out");
    }

    public static bool isSessionValid() { return accessToken != null; }

    public static string getAccessToken() { return accessToken ?? string.Empty; }
}

public class Facebook
{
    public static readonly Facebook instance = new Facebook();
    public string appAccessToken;

    /// <summary>Answers "me" with the signed-in user's name, anything else or no session with an error.</summary>
    public void graphRequest(string path, Action<string, Hashtable> completionHandler)
    {
        if (!FacebookAndroid.isSessionValid() || path != "me") completionHandler("No session for " + path, null);
        else completionHandler(null, new Hashtable { { "name", Environment.UserName } });
    }
}
