/*
 * The static constructor initialises Facebook and subscribes to the plugins' manager events. The
 * handlers re-raise those events as this class's own events. The Facebook name is cached only by
 * RequestFacebookInfo, and the Twitter name only by a successful login. Both logouts clear the
 * cached name and raise their event straight away.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The game's Facebook and Twitter glue: logins, logouts and the player's names, with their events.
/// </summary>
public static class SocialNetworking
{
    public static event Action facebookLoginSucceededEvent;
    public static event Action<string> facebookLoginFailedEvent;
    public static event Action facebookLoggedOutEvent;
    public static event Action facebookUserInfoEvent;

    public static event Action twitterLoginSucceededEvent;
    public static event Action<string> twitterLoginFailedEvent;
    public static event Action twitterLogoutEvent;

    private static string facebookName;
    private static string twitterName;

    /// <summary>
    /// Runs once, before this class is first used. Nothing here removes these subscriptions.
    /// </summary>
    static SocialNetworking()
    {
        FacebookAndroid.init(Constants.GetFacebookAppId());
        FacebookManager.sessionOpenedEvent += OnFacebookSessionOpened;
        FacebookManager.loginFailedEvent += OnFacebookLoginFailed;
        TwitterManager.loginSucceededEvent += OnTwitterLoginSucceeded;
        TwitterManager.loginFailedEvent += OnTwitterLoginFailed;
    }

    // FACEBOOK
    public static bool IsFacebookSessionValid()
    {
        return FacebookAndroid.isSessionValid();
    }

    public static bool HasFacebookUserInfo()
    {
        // True only after a successful RequestFacebookInfo reply, and false again after
        // FacebookLogout.
        return facebookName != null;
    }

    public static string GetFacebookName()
    {
        return facebookName;
    }

    public static void FacebookLogin()
    {
        FacebookAndroid.login();
    }

    public static void FacebookLogout()
    {
        FacebookAndroid.logout();
        // The name is cleared and the event raised at once, without waiting for any plugin
        // callback.
        facebookName = null;
        // The null check is needed because raising an event that has no subscribers would throw
        // NullReferenceException.
        if (facebookLoggedOutEvent != null)
            facebookLoggedOutEvent();
    }

    /// <summary>
    /// Asks Facebook for the player's name; facebookUserInfoEvent tells when it is known.
    /// </summary>
    public static void RequestFacebookInfo()
    {
        Facebook.instance.graphRequest("me", (error, result) =>
        {
            // On an error nothing is stored and no event is raised, so listeners hear nothing.
            if (error == null)
            {
                facebookName = (string)result["name"];
                if (facebookUserInfoEvent != null)
                    facebookUserInfoEvent();
            }
        });
    }

    private static void OnFacebookSessionOpened()
    {
        if (facebookLoginSucceededEvent != null)
            facebookLoginSucceededEvent();
    }

    private static void OnFacebookLoginFailed(string error)
    {
        if (facebookLoginFailedEvent != null)
            facebookLoginFailedEvent(error);
    }

    // TWITTER
    public static bool IsTwitterSessionValid()
    {
        return TwitterAndroid.isLoggedIn();
    }

    public static string GetTwitterName()
    {
        // Null until a login succeeds in this process, even if IsTwitterSessionValid already
        // reports true.
        return twitterName;
    }

    public static void TwitterLogin()
    {
        TwitterAndroid.init(Constants.GetTwitterAppId(), Constants.GetTwitterAppSecret());
        TwitterAndroid.showLoginDialog();
    }

    public static void TwitterLogout()
    {
        TwitterAndroid.logout();
        twitterName = null;
        if (twitterLogoutEvent != null)
            twitterLogoutEvent();
    }

    private static void OnTwitterLoginSucceeded(string username)
    {
        twitterName = username;
        if (twitterLoginSucceededEvent != null)
            twitterLoginSucceededEvent();
    }

    private static void OnTwitterLoginFailed(string error)
    {
        if (twitterLoginFailedEvent != null)
            twitterLoginFailedEvent(error);
    }
}
