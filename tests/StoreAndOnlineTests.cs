/*
 * Covers the shop purchase flow and the online sign-ins, using the simulated store and social
 * services that SceneTest resets before each test. Purchases are asynchronous: a tap sends the
 * request, and Host.Advance(0) lets the store answer before the status text, saved purchase flag
 * and shop folders are checked. AnswerPurchasesAsPaid and billingSupported decide how the store
 * answers, and loginError makes the next Facebook or Twitter login fail. Calls such as
 * purchaseProduct, submitScore and unlockAchievement are checked in the captured console output.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using ACHIEVEMENT = Constants.ACHIEVEMENT;

public class StoreAndOnlineTests : SceneTest
{
    private void UnlockAllInShop()
    {
        Tap("shopButton");
        Tap("shopUnlockAllButton");
        // Advancing by zero time runs the pending work, so the store's answer arrives before the
        // asserts.
        Host.Advance(0);
    }

    [Fact]
    public void UnlockAllAnsweredUnpaidUnlocksNothing()
    {
        UnlockAllInShop();
        // An unpaid answer leaves the connecting message in place and keeps the not-purchased
        // folder shown.
        Assert.Equal("Connecting to store...", Text("statusText"));
        Assert.Contains("purchaseProduct " + Constants.IAP_PRODUCT_ID_BONUSPACK + ": unpaid", output.ToString());
        Assert.False(GlobalGameOptions.GetDidPurchaseBonusPack());
        Assert.True(Shown("shopNotPurchasedFolder"));
        Assert.False(Shown("shopHasPurchasedFolder"));
    }

    [Fact]
    public void UnlockAllAnsweredPaidShowsThePurchasedView()
    {
        GoogleIAB.AnswerPurchasesAsPaid(true);
        UnlockAllInShop();
        Assert.Equal("Bonus Pack Unlocked!", Text("statusText"));
        Assert.True(GlobalGameOptions.GetDidPurchaseBonusPack());
        Assert.True(Shown("shopHasPurchasedFolder"));
        Assert.False(Shown("shopNotPurchasedFolder"));
    }

    [Fact]
    public void RestoreWithNoPurchaseHistoryUnlocksNothing()
    {
        Tap("shopButton");
        Tap("shopRestoreButton");
        Host.Advance(0);
        Assert.Equal("Attempting to restore transactions...", Text("statusText"));
        Assert.False(GlobalGameOptions.GetDidPurchaseBonusPack());
    }

    [Fact]
    public void UnsupportedBillingCannotConnect()
    {
        // With billing unsupported, the purchase is never sent and the status text reports the
        // failure.
        GoogleIAB.billingSupported = false;
        UnlockAllInShop();
        Assert.Equal("Could not connect to store.", Text("statusText"));
        Assert.DoesNotContain("purchaseProduct", output.ToString());
    }

    [Fact]
    public void LeavingTheShopBeforeTheStoreAnswersRequestsNothing()
    {
        Tap("shopButton");
        Tap("shopUnlockAllButton");
        // Backing out before Advance drops the pending request, so no purchaseProduct is printed
        // and the status is cleared.
        Tap("shopBackButton");
        Host.Advance(0);
        Assert.Equal("", Text("statusText"));
        Assert.DoesNotContain("purchaseProduct", output.ToString());
    }

    [Fact]
    public void GoogleSignInAndOutSwapTheScoresButtons()
    {
        Tap("localscoresButton");
        // Signing in returns to the main menu and swaps the local scores button for the
        // leaderboard button; signing out swaps them back.
        Tap("localscoresGoogleSignInButton");
        Assert.Equal("mainMenuPanel", Panel());
        Assert.Equal("Successful login to Google+", Text("statusText"));
        Assert.True(Shown("leaderboardButton"));
        Assert.False(Shown("localscoresButton"));
        Tap("leaderboardButton");
        Assert.Equal("onlinescoresPanel", Panel());
        Tap("onlinescoresGoogleSignOutButton");
        Assert.Equal("Signed out from Google+", Text("statusText"));
        Assert.False(Shown("leaderboardButton"));
        Assert.True(Shown("localscoresButton"));
    }

    [Fact]
    public void OnlineScoresShowAndResync()
    {
        PlayGameServices.authenticate();
        PlayerPrefs.SetString("TimedScores_NORMAL_SCHOOL", "5000,7000");
        PlayerPrefs.SetString("TimedScores_EASY_PARK2", "300");
        Scoreboard.instance.MarkAchievement(ACHIEVEMENT.LONG_ENDO, true);
        Tap("gamecenterButton");
        Tap("onlinescoresShowAchievementsButton");
        Tap("onlinescoresShowLeaderboardsButton");
        Tap("onlinescoresResyncButton");
        string printed = output.ToString();
        Assert.Contains("showAchievements", printed);
        Assert.Contains("showLeaderboards", printed);
        // Only the higher of 5000 and 7000 is submitted, under the board id for the current build.
        Assert.Contains("submitScore " + Constants.GetScoreBoardGooglePlay(GAME_MODE.TIMED, MAP_ID.SCHOOL, GlobalGameOptions.IsFullVersion()) + " 7000", printed);
        // Maps without a board in this build are skipped.
        Assert.Equal(GlobalGameOptions.IsFullVersion() ? 2 : 1, printed.Split('\n').Count(l => l.Contains("submitScore")));
        // The count of 2 expects LONG_ENDO to be sent once when it is marked while signed in and
        // once more by the resync.
        Assert.Equal(2, printed.Split('\n').Count(l => l.Contains("unlockAchievement " + Constants.GetAchievementGooglePlay(ACHIEVEMENT.LONG_ENDO))));
    }

    [Fact]
    public void FacebookButtonLogsInAndOut()
    {
        Tap("facebookButton");
        Assert.Equal("Successful login to Facebook", Text("statusText"));
        Tap("shopButton");
        Tap("shopBackButton");
        // The expected name depends on the host's network, so the test accepts either text.
        bool online = Application.internetReachability != NetworkReachability.NotReachable;
        // Going into the shop and back refreshes the main menu. Online, the label then shows the
        // machine's user name; offline, it keeps the logged-out prompt.
        Assert.Equal(online ? "Welcome Back\n" + Environment.UserName : "Log in to save\nFB Achievements", Text("facebookNameText"));
        Tap("facebookButton");
        Assert.False(SocialNetworking.IsFacebookSessionValid());
        Assert.Equal("Log in to save\nFB Achievements", Text("facebookNameText"));
        // The next login fails, and its message is appended to the status text after a blank line.
        FacebookAndroid.loginError = "Login cancelled";
        Tap("facebookButton");
        Assert.Equal("Facebook login failed.\n\nLogin cancelled", Text("statusText"));
    }

    [Fact]
    public void TwitterButtonLogsInAndOut()
    {
        Tap("twitterButton");
        Assert.Equal("Successful login to Twitter", Text("statusText"));
        Assert.Equal(Environment.UserName, Text("twitterNameText"));
        Tap("twitterButton");
        Assert.Equal("", Text("twitterNameText"));
        TwitterAndroid.loginError = "Login cancelled";
        Tap("twitterButton");
        Assert.Equal("Twitter login failed.\n\nLogin cancelled", Text("statusText"));
        Assert.Equal("", Text("twitterNameText"));
    }

    [Fact]
    public void OverlaySocialMenu()
    {
        // The labels are clicked in order, each one in the overlay state the previous click left.
        Gui("menu", "Social", "Login Facebook", "AccessToken");
        Assert.Contains("session token: present", output.ToString());
        Gui("Logout Facebook");
        Assert.False(SocialNetworking.IsFacebookSessionValid());
        Gui("Initialize Twitter", "Login", "Is Logged In?");
        Assert.Contains("Is logged in?: True", output.ToString());
        Assert.Equal(Environment.UserName, Text("twitterNameText"));
        Gui("Logout");
        Assert.False(TwitterAndroid.isLoggedIn());
    }

    [Fact]
    public void OverlayIAPMenu()
    {
        Gui("menu", "IAP", "Initialize IAP");
        Host.Advance(0);
        Assert.True(IAP.CanMakePurchases());
        // android.test.purchased is Google Play's reserved test product; with paid answers its
        // purchase succeeds.
        GoogleIAB.AnswerPurchasesAsPaid(true);
        Gui("android.test.purchased");
        Host.Advance(0);
        Assert.Equal("Purchase Succeeded for android.test.purchased", Text("statusText"));
        // Buying the bonus pack product through the overlay sets the same purchase flag as the
        // shop does.
        Gui(Constants.IAP_PRODUCT_ID_BONUSPACK);
        Host.Advance(0);
        Assert.Equal("Bonus Pack Unlocked!", Text("statusText"));
        Assert.True(GlobalGameOptions.GetDidPurchaseBonusPack());
        Gui("Wipe Purchase");
        Assert.False(GlobalGameOptions.GetDidPurchaseBonusPack());
        // Stop ends the IAP session, so CanMakePurchases turns false.
        Gui("Stop");
        Assert.False(IAP.CanMakePurchases());
    }
}
