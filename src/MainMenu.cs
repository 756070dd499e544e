/*
 * Runs the main menu: button delegates switch panels through the panel manager, and store,
 * Facebook, Twitter and Google Play events update the status and name labels. Button handlers are
 * wired once, a second after Start, while event handlers are added in OnEnable and removed in
 * OnDisable. Play runs a chain of checks, difficulty then controls, before entering either the
 * lite level or the level selector. Shop actions take two steps: the Unlock All or Restore button
 * records itself in shopLatestButton and starts store initialisation, and the initialised event
 * reads that field to decide whether to buy or to restore.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
    public SoundFXManager soundFXManager;
    public UIPanelManager panelManager;

    public UIPanel mainMenuPanel;
    public UIButton gamecenterButton;
    public UIButton leaderboardButton;
    public UIButton localscoresButton;

    public UIButton buyNowButton;

    public UIButton shopButton;
    public SpriteText facebookNameText;

    public SpriteText twitterNameText;
    public UIButton facebookButton;
    public UIButton twitterButton;
    /// <summary>
    /// Shared feedback line: every login, sign-out and store handler below reports its outcome
    /// here.
    /// </summary>
    public TimedFadeText statusText;

    public UIPanel shopPanel;
    public GameObject shopNotPurchasedFolder;
    public GameObject shopHasPurchasedFolder;
    public UIButton shopUnlockAllButton;
    public UIButton shopRestoreButton;
    public UIButton shopBackButton;
    /// <summary>
    /// Written by the Unlock All and Restore handlers just before IAP.Init and read in
    /// OnIAPInitialized to choose between buying and restoring. While it is still null, neither a
    /// purchase nor a restore is started even when the store can take purchases.
    /// </summary>
    UIButton shopLatestButton;

    public ScoreboardAuthenticate ScoreboardAuthenticator;
    public UIPanel onlinescoresPanel;
    public UIButton onlinescoresBackButton;
    public UIButton onlinescoresShowAchievementsButton;
    public UIButton onlinescoresShowLeaderboardsButton;
    public UIButton onlinescoresResyncButton;
    public UIButton onlinescoresGoogleSignOutButton;

    public UIPanel localscoresPanel;
    public UIButton localscoresBackButton;
    public SpriteText localscoresFullColumOneNamesText;
    public SpriteText localscoresFullColumOneScoresText;
    public SpriteText localscoresFullColumTwoNamesText;
    public SpriteText localscoresFullColumTwoScoresText;
    public SpriteText localscoresLiteText;
    public UIButton localscoresGoogleSignInButton;

    public UIButton playButton;
    public UIPanel chooseDifficultyPanel;
    public UIButton chooseEasyDifficultyButton;
    public UIButton chooseNormalDifficultyButton;
    public UIButton chooseDifficultyBackButton;
    public LevelSelectMenu levelSelectMenu;

    public UIButton optionsButton;
    public OptionsMenu optionsMenu;

    public UIButton moreButton;
    public UIPanel morePanel;
    public UIButton moreWebsiteButton;
    public UIButton moreRateUsButton;
    public UIButton moreFacebookButton;
    public UIButton moreTwitterButton;
    public UIButton moreBackButton;

    public UIButton creditsButton;
    public UIPanel creditsPanel;
    public UIButton creditsBackButton;

    public UIButton resetDataButton;
    public UIPanel resetDataConfirmationPanel;
    public UIButton resetDataBackButton;
    public UIButton resetDataConfirmButton;

    public RateThisApp rateThisApp;

    /// <summary>
    /// Set on the first AcceptInput call so that any later call attaches nothing.
    /// </summary>
    private bool delegatesAreSet = false;

    /// <summary>
    /// Drops the references to the other menu components when this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        soundFXManager = null;
        panelManager = null;
        levelSelectMenu = null;
        optionsMenu = null;
    }

    void OnEnable()
    {
        // Handlers are attached through the type names and removed one for one in OnDisable.
        // Keeping the two lists matched stops a handler being added twice when the menu is
        // disabled and enabled again, and stops these events reaching this component while it is
        // inactive.
        IAP.initializedEvent += OnIAPInitialized;
        IAP.purchaseSucceededEvent += OnIAPPurchaseSucceeded;

        SocialNetworking.facebookLoginSucceededEvent += OnFacebookLoginSucceeded;
        SocialNetworking.facebookLoginFailedEvent += OnFacebookLoginFailed;
        SocialNetworking.facebookLoggedOutEvent += OnFacebookLoggedOut;
        SocialNetworking.facebookUserInfoEvent += OnFacebookUserInfo;

        SocialNetworking.twitterLoginSucceededEvent += OnTwitterLoginSucceeded;
        SocialNetworking.twitterLoginFailedEvent += OnTwitterLoginFailed;
        SocialNetworking.twitterLogoutEvent += OnTwitterLogout;

        GPGManager.authenticationSucceededEvent += OnAuthenticationSucceeded;
        GPGManager.authenticationFailedEvent += OnAuthenticationFailed;
        GPGManager.userSignedOutEvent += OnUserSignedOut;
    }

    void OnDisable()
    {
        // Must mirror every subscription in OnEnable. A handler added there but not removed here
        // would keep being called after the menu is disabled.
        IAP.initializedEvent -= OnIAPInitialized;
        IAP.purchaseSucceededEvent -= OnIAPPurchaseSucceeded;

        SocialNetworking.facebookLoginSucceededEvent -= OnFacebookLoginSucceeded;
        SocialNetworking.facebookLoginFailedEvent -= OnFacebookLoginFailed;
        SocialNetworking.facebookLoggedOutEvent -= OnFacebookLoggedOut;
        SocialNetworking.facebookUserInfoEvent -= OnFacebookUserInfo;

        SocialNetworking.twitterLoginSucceededEvent -= OnTwitterLoginSucceeded;
        SocialNetworking.twitterLoginFailedEvent -= OnTwitterLoginFailed;
        SocialNetworking.twitterLogoutEvent -= OnTwitterLogout;

        GPGManager.authenticationSucceededEvent -= OnAuthenticationSucceeded;
        GPGManager.authenticationFailedEvent -= OnAuthenticationFailed;
        GPGManager.userSignedOutEvent -= OnUserSignedOut;
    }

    /// <summary>
    /// Returns to the main menu before showing the message, so ShowMainMenu re-reads the sign-in
    /// state and swaps the local scores button for the leaderboard button.
    /// </summary>
    void OnAuthenticationSucceeded(string param)
    {
        ShowMainMenu();
        statusText.SetMessage("Successful login to Google+");
    }

    /// <summary>
    /// A failed sign-in leaves the current panel in place and only reports the failure.
    /// </summary>
    void OnAuthenticationFailed(string error)
    {
        statusText.SetMessage("Google+ login failed.");
    }

    /// <summary>
    /// Goes through ShowMainMenu so that the leaderboard button is hidden and the local scores
    /// button, with its sign-in option, is shown again.
    /// </summary>
    void OnUserSignedOut()
    {
        ShowMainMenu();
        statusText.SetMessage("Signed out from Google+");
    }

    void Start()
    {
        // Both name labels start empty. The Twitter label is only written later when a Twitter
        // session is valid, so without one it stays empty.
        facebookNameText.Text = string.Empty;
        twitterNameText.Text = string.Empty;

        GlobalGameOptions.hasShownButtonRef = false;

        ShowMainMenu();

        // Button delegates are wired one second later, so presses during the first second of the
        // menu do nothing.
        Invoke("AcceptInput", 1f);
    }

    /// <summary>
    /// Called by name through Invoke from Start, so the string there must match this method's name.
    /// A rename that misses it would leave every button without a handler.
    /// </summary>
    public void AcceptInput()
    {
        // After the first pass the flag is true and later calls skip the whole block, so no
        // delegate is attached twice.
        if (!delegatesAreSet)
        {
            // ready to go!
            delegatesAreSet = true;

            // MAIN MENU
            gamecenterButton.SetInputDelegate(OnlineScoresButtonDelegate);
            // gamecenterButton and leaderboardButton share one handler, so both open the online
            // scores panel.
            leaderboardButton.SetInputDelegate(OnlineScoresButtonDelegate);

            // ONLINE SCORES
            onlinescoresShowAchievementsButton.SetInputDelegate(OnlineScoresShowAchievementsButtonDelegate);
            onlinescoresShowLeaderboardsButton.SetInputDelegate(OnlineScoresShowLeaderboardsButtonDelegate);
            onlinescoresResyncButton.SetInputDelegate(OnlineScoresResyncButtonDelegate);
            onlinescoresGoogleSignOutButton.SetInputDelegate(OnlineScoresGoogleSignOutButtonDelegate);
            // The back buttons of the online scores, local scores, difficulty and More panels all
            // lead to ShowMainMenu, which also refreshes the sign-in buttons and the social name
            // labels.
            onlinescoresBackButton.SetInputDelegate(BackToMainMenuButtonDelegate);

            // LOCAL SCORES
            localscoresButton.SetInputDelegate(LocalScoresButtonDelegate);
            localscoresGoogleSignInButton.SetInputDelegate(LocalScoresGoogleSignInButtonDelegate);
            localscoresBackButton.SetInputDelegate(BackToMainMenuButtonDelegate);

            // PLAY
            playButton.SetInputDelegate(PlayButtonDelegate);

            // OPTIONS
            optionsButton.SetInputDelegate(OptionsButtonDelegate);

            // CHOOSE DIFFICULTY
            chooseEasyDifficultyButton.SetInputDelegate(ChooseEasyDifficultyButtonDelegate);
            chooseNormalDifficultyButton.SetInputDelegate(ChooseNormalDifficultyButtonDelegate);
            chooseDifficultyBackButton.SetInputDelegate(BackToMainMenuButtonDelegate);            

            // MORE
            moreButton.SetInputDelegate(MoreButtonDelegate);
            moreWebsiteButton.SetInputDelegate(MoreWebsiteButtonDelegate);
            moreRateUsButton.SetInputDelegate(MoreRateUsButtonDelegate);
            moreFacebookButton.SetInputDelegate(MoreFacebookButtonDelegate);
            moreTwitterButton.SetInputDelegate(MoreTwitterButtonDelegate);
            moreBackButton.SetInputDelegate(BackToMainMenuButtonDelegate);

            // CREDITS
            creditsButton.SetInputDelegate(CreditsButtonDelegate);
            // The credits back button and the reset-data back button return to the More panel
            // rather than the main menu, by reusing the More button's handler.
            creditsBackButton.SetInputDelegate(BackToMoreMenuButtonDelegate);

            // BUY NOW
            buyNowButton.SetInputDelegate(BuyNowButtonDelegate);

            // SHOP
            shopButton.SetInputDelegate(ShopButtonDelegate);
            shopUnlockAllButton.SetInputDelegate(ShopUnlockAllButtonDelegate);
            shopRestoreButton.SetInputDelegate(ShopRestoreButtonDelegate);
            shopBackButton.SetInputDelegate(ShopBackButtonDelegate);

			// RESET DATA
            resetDataButton.SetInputDelegate(ResetDataButtonDelegate);
            resetDataConfirmButton.SetInputDelegate(ResetDataConfirmButtonDelegate);
            resetDataBackButton.SetInputDelegate(BackToMoreMenuButtonDelegate);

            //// FACEBOOK
            facebookButton.SetInputDelegate(FacebookButtonDelegate);

            //// TWITTER
            twitterButton.SetInputDelegate(TwitterButtonDelegate);
        }
    }

    /// <summary>
    /// Brings in the main panel and refreshes state that may have changed while other panels were
    /// open. It hides the top banner, shows one of the leaderboard or local scores buttons
    /// depending on sign-in, and rewrites the Facebook and Twitter labels. Every route back to the
    /// main menu passes through here.
    /// </summary>
    void ShowMainMenu()
    {
        soundFXManager.PlayMenuButtonFX();
        panelManager.BringIn(mainMenuPanel);

        Advertise.HideTopOfScreenBanner();

        // The two buttons are mutually exclusive: signed in shows the leaderboard button, signed
        // out shows the local scores button instead.
        leaderboardButton.gameObject.SetActive(PlayGameServices.isSignedIn());
        localscoresButton.gameObject.SetActive(!PlayGameServices.isSignedIn());

        // Online with a valid Facebook session but no user info yet, the label shows the login
        // prompt and a request for info is made; OnFacebookUserInfo later swaps in the welcome
        // text. Offline or without a session, the prompt is shown.
        if (Application.internetReachability != NetworkReachability.NotReachable &&
            SocialNetworking.IsFacebookSessionValid())
        {
            if (!SocialNetworking.HasFacebookUserInfo())
            {
                facebookNameText.Text = "Log in to save\nFB Achievements";
                SocialNetworking.RequestFacebookInfo();
            }
            else
            {
                facebookNameText.Text = "Welcome Back\n" + SocialNetworking.GetFacebookName();
            }
        }
        else
        {
            facebookNameText.Text = "Log in to save\nFB Achievements";
        }

        // The Twitter label is only set when online with a valid session. Otherwise it keeps its
        // previous text, which Start, OnTwitterLoginFailed and OnTwitterLogout clear.
        if (Application.internetReachability != NetworkReachability.NotReachable && 
            SocialNetworking.IsTwitterSessionValid())
        {
            twitterNameText.Text = SocialNetworking.GetTwitterName();
        }
    }
	
    void BackToMainMenuButtonDelegate(ref POINTER_INFO ptr)
    {
        // Each handler here acts only on a RELEASE event, so other pointer events passed to the
        // delegate, such as the initial press, are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            ShowMainMenu();
        }
    }

	void BackToMoreMenuButtonDelegate(ref POINTER_INFO ptr)
	{
		// Passes the same pointer info on, so the RELEASE check in MoreButtonDelegate also applies
		// to both back buttons that use this handler.
		MoreButtonDelegate(ref ptr);
	}

    void BuyNowButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
            soundFXManager.PlayMenuButtonFX();
			Flurry.OnMainMenuBuyNow();
            // The address comes from Constants rather than being written here, unlike the More
            // panel links below.
            Application.OpenURL(Constants.GetBuyFullVersionURL());
		}
	}
	
	void MoreButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			panelManager.BringIn(morePanel);
		}
	}
	
	void MoreWebsiteButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			Flurry.OnViewWebsite();
			Application.OpenURL("http://www.studio-games.example/");
		}
	}

	void MoreRateUsButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
            soundFXManager.PlayMenuButtonFX();
            rateThisApp.RateApp("MoreRateUs");
		}
	}
	
	void MoreFacebookButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			Flurry.OnViewFacebook();
			Application.OpenURL("http://facebook.com/StudioGames");
		}
	}
	
	void MoreTwitterButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			Flurry.OnViewTwitter();
            Application.OpenURL("http://twitter.com/StudioGames");
		}
	}
	
	void CreditsButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			Flurry.OnViewCredits();
			panelManager.BringIn(creditsPanel);
		}
	}
	
	void ResetDataButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			// Only opens the confirmation panel. Data is reset only from that panel's confirm
			// button, and its back button returns to the More panel.
			panelManager.BringIn(resetDataConfirmationPanel);
		}
	}
	
	void ResetDataConfirmButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			Flurry.OnResetData();
			
			// Relocks everything and sets the game mode back to story, then returns to the main
			// menu so its buttons and labels are rebuilt.
			GlobalGameOptions.RelockEverything();
			GlobalGameOptions.SetGameMode(GAME_MODE.STORY);
			ShowMainMenu();
		}
	}
	
    void ShopButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
			soundFXManager.PlayMenuButtonFX();
			ShowShopPanel();
        }
    }

    /// <summary>
    /// Shows the shop and picks which folder is active from the stored bonus-pack flag, so exactly
    /// one of the two folders is visible. It is also called after a successful bonus-pack purchase,
    /// so the open shop switches to the purchased view without leaving the panel.
    /// </summary>
    void ShowShopPanel()
    {
        panelManager.BringIn(shopPanel);

        if (GlobalGameOptions.GetDidPurchaseBonusPack())
        {
            shopHasPurchasedFolder.SetActiveRecursively(true);
            shopNotPurchasedFolder.SetActiveRecursively(false);
        }
        else
        {
            shopHasPurchasedFolder.SetActiveRecursively(false);
            shopNotPurchasedFolder.SetActiveRecursively(true);
        }
    }

    void ShopUnlockAllButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
            // Recorded before IAP.Init because the purchase is started later, in OnIAPInitialized,
            // which needs to know which button began the request.
            shopLatestButton = shopUnlockAllButton;
            IAP.Init();
		}
	}

    void ShopRestoreButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
            // The same two-step path as Unlock All, but this value makes OnIAPInitialized restore
            // purchases instead of buying.
            shopLatestButton = shopRestoreButton;
            IAP.Init();
		}
	}

    void ShopBackButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			soundFXManager.PlayMenuButtonFX();
			ShowMainMenu();
		}
	}

    void OnlineScoresButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            panelManager.BringIn(onlinescoresPanel);
        }
    }

    void OnlineScoresShowAchievementsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Scoreboard.instance.ShowAchievements();
        }
    }

    public void OnlineScoresShowLeaderboardsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Scoreboard.instance.ShowLeaderboards();
        }
    }

    public void OnlineScoresResyncButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Scoreboard.instance.ResyncToServer();
        }
    }

    public void OnlineScoresGoogleSignOutButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            // The result arrives through OnUserSignedOut, which returns to the main menu.
            ScoreboardAuthenticator.Signout();
        }
    }

    public void LocalScoresGoogleSignInButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            // The result arrives through OnAuthenticationSucceeded or OnAuthenticationFailed.
            ScoreboardAuthenticator.Authenticate();
        }
    }

    void LocalScoresButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            panelManager.BringIn(localscoresPanel);

            // The full version fills two columns, each with 11 map names beside 11 timed top
            // scores at the current difficulty, and clears the lite text. The lite version clears
            // those four columns and uses the single lite text instead.
            if (GlobalGameOptions.IsFullVersion())
            {
                // The name order here must match the score order in the next block. Argument n
                // here pairs with argument n there; for example, BEACH2 is the eighth in both
                // lists. Each name is followed by a colon and a line break.
                localscoresFullColumOneNamesText.Text = string.Format(
                        "{0}:\n" +
                        "{1}:\n" +
                        "{2}:\n" +
                        "{3}:\n" +
                        "{4}:\n" +
                        "{5}:\n" +
                        "{6}:\n" +
                        "{7}:\n" +
                        "{8}:\n" +
                        "{9}:\n" +
                        "{10}:\n",
                        Constants.GetMapTitle(MAP_ID.BEACH),
                        Constants.GetMapTitle(MAP_ID.PARK),
                        Constants.GetMapTitle(MAP_ID.SCHOOL),
                        Constants.GetMapTitle(MAP_ID.CITY),
                        Constants.GetMapTitle(MAP_ID.HALFPIPE),
                        Constants.GetMapTitle(MAP_ID.MEGARAMP),
                        Constants.GetMapTitle(MAP_ID.BMXGAMES),
                        Constants.GetMapTitle(MAP_ID.BEACH2),
                        Constants.GetMapTitle(MAP_ID.BEACH3),
                        Constants.GetMapTitle(MAP_ID.BEACH4),
                        Constants.GetMapTitle(MAP_ID.PARK2));

                // N0 formats each score as a whole number with group separators. For example,
                // 12345 becomes 12,345 under an English culture.
                localscoresFullColumOneScoresText.Text = string.Format(
                    "{0:N0}\n" +
                    "{1:N0}\n" +
                    "{2:N0}\n" +
                    "{3:N0}\n" +
                    "{4:N0}\n" +
                    "{5:N0}\n" +
                    "{6:N0}\n" +
                    "{7:N0}\n" +
                    "{8:N0}\n" +
                    "{9:N0}\n" +
                    "{10:N0}\n",
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BEACH),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.PARK),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.SCHOOL),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.CITY),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.HALFPIPE),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.MEGARAMP),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BMXGAMES),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BEACH2),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BEACH3),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BEACH4),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.PARK2));

                // Continues with the remaining 11 maps. These must also stay in the same order as
                // the score arguments in the block after this one.
                localscoresFullColumTwoNamesText.Text = string.Format(
                        "{0}:\n" +
                        "{1}:\n" +
                        "{2}:\n" +
                        "{3}:\n" +
                        "{4}:\n" +
                        "{5}:\n" +
                        "{6}:\n" +
                        "{7}:\n" +
                        "{8}:\n" +
                        "{9}:\n" +
                        "{10}:\n",
                        Constants.GetMapTitle(MAP_ID.PARK3),
                        Constants.GetMapTitle(MAP_ID.PARK4),
                        Constants.GetMapTitle(MAP_ID.SCHOOL2),
                        Constants.GetMapTitle(MAP_ID.SCHOOL3),
                        Constants.GetMapTitle(MAP_ID.SCHOOL4),
                        Constants.GetMapTitle(MAP_ID.CITY2),
                        Constants.GetMapTitle(MAP_ID.CITY3),
                        Constants.GetMapTitle(MAP_ID.CITY4),
                        Constants.GetMapTitle(MAP_ID.BMXGAMES2),
                        Constants.GetMapTitle(MAP_ID.BMXGAMES3),
                        Constants.GetMapTitle(MAP_ID.BMXGAMES4));

                localscoresFullColumTwoScoresText.Text = string.Format(
                    "{0:N0}\n" +
                    "{1:N0}\n" +
                    "{2:N0}\n" +
                    "{3:N0}\n" +
                    "{4:N0}\n" +
                    "{5:N0}\n" +
                    "{6:N0}\n" +
                    "{7:N0}\n" +
                    "{8:N0}\n" +
                    "{9:N0}\n" +
                    "{10:N0}\n",
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.PARK3),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.PARK4),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.SCHOOL2),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.SCHOOL3),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.SCHOOL4),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.CITY2),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.CITY3),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.CITY4),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BMXGAMES2),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BMXGAMES3),
                        Scoreboard.instance.GetTimedTopScore(GlobalGameOptions.GetGameDifficulty(), MAP_ID.BMXGAMES4));

                localscoresLiteText.Text = string.Empty;
            }
            else
            {
                localscoresFullColumOneNamesText.Text = string.Empty;
                localscoresFullColumOneScoresText.Text = string.Empty;
                localscoresFullColumTwoNamesText.Text = string.Empty;
                localscoresFullColumTwoScoresText.Text = string.Empty;

                // The lite version shows only the first five timed scores for the SCHOOL map at
                // the current difficulty, one per numbered row.
                ArrayList scores = Scoreboard.instance.GetTimedScores(GlobalGameOptions.GetGameDifficulty(), MAP_ID.SCHOOL);
                localscoresLiteText.Text = string.Format("\t1.\t{0:N0}\n\t2.\t{1:N0}\n\t3.\t{2:N0}\n\t4.\t{3:N0}\n\t5.\t{4:N0}\n",
                    scores[0],
                    scores[1],
                    scores[2],
                    scores[3],
                    scores[4]);
            }
        }
    }

    public void PlayButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            // Starts the chain: difficulty check, then controls check, then LoadLevel.
            EnsureHasConfiguredDifficultyBeforePlay();
        }
    }

    public void ChooseEasyDifficultyButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            // The chosen difficulty is stored before the controls check, so the level started at
            // the end of the chain uses it.
            GlobalGameOptions.SetGameDifficulty(GAME_DIFFICULTY.EASY);
            EnsureHasConfiguredControlsBeforePlay();
        }
    }

    public void ChooseNormalDifficultyButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            GlobalGameOptions.SetGameDifficulty(GAME_DIFFICULTY.NORMAL);
            EnsureHasConfiguredControlsBeforePlay();
        }
    }

    /// <summary>
    /// In the full version, the difficulty panel is only shown while no difficulty has been
    /// configured; otherwise the chain goes straight to the controls check. The lite version always
    /// shows the panel, and its Easy or Normal button then continues the chain.
    /// </summary>
    void EnsureHasConfiguredDifficultyBeforePlay()
    {
        if (GlobalGameOptions.IsFullVersion())
        {
            if (!GlobalGameOptions.HasConfiguredDifficulty())
            {
                panelManager.BringIn(chooseDifficultyPanel);
            }
            else
            {
                EnsureHasConfiguredControlsBeforePlay();
            }
        }
        else
        {
            panelManager.BringIn(chooseDifficultyPanel);
        }
    }
    
    /// <summary>
    /// If the controls have not been configured, the options menu's choose-controls screen opens
    /// with LoadLevel as its callback, so the level starts after the choice. Otherwise the level
    /// starts at once.
    /// </summary>
    void EnsureHasConfiguredControlsBeforePlay()
    {
        if (!GlobalGameOptions.HasConfiguredControls())
        {
            optionsMenu.ShowChooseControlsMenu(LoadLevel);
        }
        else
        {
            LoadLevel();
        }
    }

    void LoadLevel()
    {
        // In the lite version, or with the debug flag set, level select is skipped and the lite
        // level is played directly. The full version opens the level selector.
        if (!GlobalGameOptions.IsFullVersion() || GlobalGameOptions.dbgDoDisableLevelSelect)
        {
            levelSelectMenu.PlayLite();
        }
        else
        {
            levelSelectMenu.Show(true);
        }
    }

    public void OptionsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            optionsMenu.Show(true);
        }
    }

    void FacebookButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Flurry.OnMainMenuFacebook();
            // The button toggles the session: a valid session is logged out, otherwise a login
            // starts. The results come back through the Facebook event handlers below.
            if (SocialNetworking.IsFacebookSessionValid())
            {
                SocialNetworking.FacebookLogout();
            }
            else
            {
                SocialNetworking.FacebookLogin();
            }
        }
    }

    void TwitterButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Flurry.OnMainMenuTwitter();
            // The same toggle for Twitter, with its outcome reported through the Twitter event
            // handlers.
            if (SocialNetworking.IsTwitterSessionValid())
            {
                SocialNetworking.TwitterLogout();
            }
            else
            {
                SocialNetworking.TwitterLogin();
            }
        }
    }

    private void OnFacebookLoginSucceeded()
    {
        statusText.SetMessage("Successful login to Facebook");
    }

    /// <summary>
    /// Shows the error text after a blank line and puts the login prompt back on the name label.
    /// </summary>
    private void OnFacebookLoginFailed(string error)
    {
        statusText.SetMessage("Facebook login failed.\n\n" + error);
        facebookNameText.Text = "Log in to save\nFB Achievements";

    }

    private void OnFacebookLoggedOut()
    {
        facebookNameText.Text = "Log in to save\nFB Achievements";
    }

    /// <summary>
    /// Replaces the login prompt that ShowMainMenu shows while it waits for the user info it
    /// requested.
    /// </summary>
    private void OnFacebookUserInfo()
    {
        facebookNameText.Text = "Welcome Back\n" + SocialNetworking.GetFacebookName();
    }

    private void OnTwitterLoginSucceeded()
    {
        statusText.SetMessage("Successful login to Twitter");
        // Fills the name right away rather than waiting for the next ShowMainMenu.
        twitterNameText.Text = SocialNetworking.GetTwitterName();
    }

    private void OnTwitterLoginFailed(string error)
    {
        statusText.SetMessage("Twitter login failed.\n\n" + error);
        twitterNameText.Text = string.Empty;
    }

    private void OnTwitterLogout()
    {
        twitterNameText.Text = string.Empty;
    }

    /// <summary>
    /// Acts only while the shop is still the current panel, so an initialisation that finishes
    /// after the user has left the shop starts nothing. If the store can take purchases,
    /// shopLatestButton decides between buying the bonus pack and restoring. Otherwise the failure
    /// is reported.
    /// </summary>
    private void OnIAPInitialized()
    {
        if (panelManager.CurrentPanel == shopPanel)
        {
            if (IAP.CanMakePurchases())
            {
                if (shopLatestButton == shopUnlockAllButton)
                {
                    statusText.SetMessage("Connecting to store...");
                    Flurry.OnShopRequestBuyIAP();
                    IAP.Purchase(Constants.IAP_PRODUCT_ID_BONUSPACK, string.Empty);
                }
                else if (shopLatestButton == shopRestoreButton)
                {
                    statusText.SetMessage("Attempting to restore transactions...");
                    Flurry.OnShopRequestRestorePurchases();
                    IAP.RestorePurchases();
                }
            }
            else
            {
                Flurry.OnShopBillingUnsupported();
                statusText.SetMessage("Could not connect to store.");
            }
        }
    }

    private void OnIAPPurchaseSucceeded(string product_id)
    {
        // Only the bonus-pack id sets the purchased flag, and the shop is redrawn only if it is
        // still showing. Any other product id only gets a status message with its id.
        if (product_id == Constants.IAP_PRODUCT_ID_BONUSPACK)
        {
            statusText.SetMessage("Bonus Pack Unlocked!");
            GlobalGameOptions.SetDidPurchaseBonusPack(true);

            if (panelManager.CurrentPanel == shopPanel)
            {
                ShowShopPanel();
            }
        }
        else
        {
            statusText.SetMessage("Purchase Succeeded for " + product_id);
        }
    }	
}
