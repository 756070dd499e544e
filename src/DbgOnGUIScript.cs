/*
 * A debug overlay drawn with Unity's immediate-mode GUI lets a tester jump between menu pages and
 * fire game-state cheats, social logins, store purchases, achievements and announcer popups by
 * hand. OnGUI redraws everything on every GUI event and draws exactly one page, chosen by the
 * showMenu field; a button click changes showMenu, and the new page appears on the next OnGUI
 * call. The map page builds its rows from DrawMapButton and DrawChallengeButtons. ConvertGhostRun
 * rewrites tab-separated ghost-run recordings from one folder into another, copying the fields in
 * order and rounding float fields to at most three decimals.
 */
using UnityEngine;
using System;
using System.IO;
using ACHIEVEMENT = Constants.ACHIEVEMENT;

public class DbgOnGUIScript : MonoBehaviour
{
	public bool alwaysShow = true;
	public Bicycle bicycle;
	public BikeTrick bikeTrick;
	public GhostRun ghostRun;
	public GUISkin mySkin;
	private SubMenu showMenu;
	private string[] mapNamesWithStats;

	/// <summary>
	/// Drops the scene references when the component is destroyed; nothing else in this class reads
	/// them.
	/// </summary>
	private void OnDestroy()
	{
		bicycle = null;
		bikeTrick = null;
		ghostRun = null;
	}

	/// <summary>
	/// Draws one map's row cells: a label button that marks the map completed, then three buttons
	/// that set its competition placing. The caller must have opened a horizontal layout group,
	/// since these are plain GUILayout calls.
	/// </summary>
	private void DrawMapButton(MAP_ID mapId, string mapName)
	{
		bool isUnlocked = GlobalGameOptions.IsLevelUnlocked(GlobalGameOptions.GetGameDifficulty(), mapId);
		// Completion is only checked for unlocked maps, so a locked map always gets the "(Locked)"
		// suffix and never the completed form.
		bool isComplete = isUnlocked && GlobalGameOptions.IsLevelStoryComplete(GlobalGameOptions.GetGameDifficulty(), mapId);
		// For example, an unlocked but incomplete Beach with 2 challenges, 3 stars and 1 ticket
		// shows "Beach (Current)\nC:2 S:3 T:1", while a completed map shows its bare name.
		string mapLabel = string.Format("{0}\nC:{1} S:{2} T:{3}", isUnlocked ? (isComplete ? (mapName) : (mapName+" (Current)")) : (mapName+" (Locked)"), GlobalGameOptions.GetNumCompletedChallenges(mapId), GlobalGameOptions.GetNumCollectedStars(mapId), GlobalGameOptions.GetNumCollectedTicketTokens(mapId));
		if (GUILayout.Button(mapLabel))
		{
			GlobalGameOptions.DbgPretendLevelCompleted(mapId);
			// Refreshing the visible collectables needs a running game master; from a menu scene
			// with no instance, only the saved options change.
			if (GameMasterX.HasInstance())
			{
				GameMasterX.Instance().RefreshVisibleCollectables(true);
			}
		}
		// Only first place also marks the competition as won; placings 2 and 3 only set the
		// placing number.
		if (GUILayout.Button("1"))
		{
			GlobalGameOptions.SetLevelCompetitionPlacing(mapId, 1);
			GlobalGameOptions.SetLevelCompetitionWon(mapId, true, false);
		}
		if (GUILayout.Button("2"))
		{
			GlobalGameOptions.SetLevelCompetitionPlacing(mapId, 2);
		}
		if (GUILayout.Button("3"))
		{
			GlobalGameOptions.SetLevelCompetitionPlacing(mapId, 3);
		}
	}

	/// <summary>
	/// Draws one button per collectable challenge index from 0 to count-1, first for easy
	/// challenges and then for normal ones, each only when that piece type is enabled and the index
	/// is showable. Both groups use the same index labels, so "0" can appear twice in a row.
	/// Nothing is drawn without a game master instance.
	/// </summary>
	private void DrawChallengeButtons(MAP_ID mapId, string mapName, int count)
	{
		if (GameMasterX.HasInstance())
		{
			if (GameMasterX.Instance().IsCollectablePiecesEnabled(COLLECTABLE_PIECE.EASY_CHALLENGE))
			{
				for (int i=0; i<count; i++)
				{
					if (GlobalGameOptions.DbgIsItemShowable(mapId, COLLECTABLE_PIECE.EASY_CHALLENGE, i, false))
					{
						// Clicking collects that challenge index for the map and refreshes the
						// scene so the collected piece disappears at once.
						if (GUILayout.Button(""+i))
						{
							GlobalGameOptions.DbgCollectCollectable(mapId, COLLECTABLE_PIECE.EASY_CHALLENGE, i);
							GameMasterX.Instance().RefreshVisibleCollectables(true);
						}
					}
				}
			}
			if (GameMasterX.Instance().IsCollectablePiecesEnabled(COLLECTABLE_PIECE.NORMAL_CHALLENGE))
			{
				for (int i=0; i<count; i++)
				{
					if (GlobalGameOptions.DbgIsItemShowable(mapId, COLLECTABLE_PIECE.NORMAL_CHALLENGE, i, false))
					{
						if (GUILayout.Button(""+i))
						{
							GlobalGameOptions.DbgCollectCollectable(mapId, COLLECTABLE_PIECE.NORMAL_CHALLENGE, i);
							GameMasterX.Instance().RefreshVisibleCollectables(true);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Each value selects one page drawn by OnGUI; none shows only a small "menu" button in the
	/// top-left corner.
	/// </summary>
	private enum SubMenu {none, open, unlock, announce, social, achievements, iap};
	public void Start()
	{
		// Logged at error level, so the component announces itself in the error console whenever
		// it starts in a scene.
		Debug.LogError("Warning: OnGUIScript is enabled");
	}

	public void OnGUI()
	{
		// With alwaysShow off, the overlay hides during normal play and only draws while the game
		// is paused. With no game master at all, it always draws.
		if (alwaysShow==false && GameMasterX.HasInstance() && GameMasterX.Instance().IsPaused()==false)
		{
			return;
		}

		// Set on every call, because GUI.skin applies only to the controls drawn after it in the
		// current OnGUI call.
		GUI.skin = mySkin;

		if (showMenu == SubMenu.none)
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.open;
			}

			// Each page returns after drawing, so exactly one page is laid out per call.
			return;
		}

		if (showMenu == SubMenu.open)
		{
			int row=0;
			// row += 0 keeps the first button at y=0. Each later button adds 50, giving y = 50,
			// 100, 150, 200, 250, 300, 350.
			if (GUI.Button(new Rect(0, row+=0, 50, 50), "close"))
			{
				showMenu = SubMenu.none;
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "unlock"))
			{
				showMenu = SubMenu.unlock;
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "Info"))
			{
				Debug.Log("Screen.orientation="+Screen.orientation+" Input.deviceOrientation="+Input.deviceOrientation);
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "Social"))
			{
				showMenu = SubMenu.social;
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "IAP"))
			{
				showMenu = SubMenu.iap;
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "Achievements"))
			{
				showMenu = SubMenu.achievements;
			}

			if (GUI.Button(new Rect(0, row+=50, 150, 50), "Announce"))
			{
				showMenu = SubMenu.announce;
			}

			// Converts every file in the input folder by its file name. The folder path is
			// relative to the working directory, and Directory.GetFiles throws if that folder does
			// not exist; the exception is not caught here.
			if (GUI.Button(new Rect(0, row+=50, 150, 50), "Convert Ghost Runs"))
			{
				foreach (string path in Directory.GetFiles("Assets/GRin"))
				{
					ConvertGhostRun(Path.GetFileName(path));
				}
			}

			return;
		}

		if (showMenu == SubMenu.social)
		{
			// Every sub-page reuses this 50x50 corner button to close the overlay straight back to
			// the none state, not to the open menu.
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.none;
			}

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Login Facebook"))
			{
				FacebookAndroid.login();
			}

			if (GUILayout.Button("AccessToken"))
			{
				string sAccessToken = FacebookAndroid.getAccessToken();
				// Only logs whether a token exists, so the token value itself never reaches the
				// log.
				Debug.Log("session token: "+(string.IsNullOrEmpty(sAccessToken) ? "none" : "present"));
				Debug.Log("Facebook.instance.appAccessToken="+(string.IsNullOrEmpty(Facebook.instance.appAccessToken) ? "none" : "present"));
			}

			if (GUILayout.Button("Logout Facebook"))
			{
				FacebookAndroid.logout();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Initialize Twitter"))
			{
				TwitterAndroid.init(Constants.TWITTER_CONSUMER_KEY_FULL_ANDROID, Constants.TWITTER_CONSUMER_SECRET_FULL_ANDROID);
			}

			if (GUILayout.Button("Login"))
			{
				TwitterAndroid.showLoginDialog();
			}

			if (GUILayout.Button("Is Logged In?"))
			{
				bool isLoggedIn = TwitterAndroid.isLoggedIn();
				Debug.Log("Is logged in?: " + isLoggedIn);
			}

			if (GUILayout.Button("Logout"))
			{
				TwitterAndroid.logout();
			}
			GUILayout.EndHorizontal();

			return;
		}
		if (showMenu == SubMenu.iap)
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.none;
			}

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Initialize IAP"))
			{
				IAP.Init();
			}
			if (GUILayout.Button("Restore"))
			{
				IAP.RestorePurchases();
			}
			if (GUILayout.Button("Wipe Purchase"))
			{
				GlobalGameOptions.SetDidPurchaseBonusPack(false);
			}
			if (GUILayout.Button("Stop"))
			{
				IAP.Stop();
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			// These are Google Play's reserved test product IDs, which return fixed purchased,
			// refunded, unavailable and cancelled responses without a real charge.
			if (GUILayout.Button("android.test.purchased"))
			{
				IAP.Purchase("android.test.purchased", string.Empty);
			}
			if (GUILayout.Button("android.test.refunded"))
			{
				IAP.Purchase("android.test.refunded", string.Empty);
			}
			if (GUILayout.Button("android.test.item_unavailable"))
			{
				IAP.Purchase("android.test.item_unavailable", string.Empty);
			}
			if (GUILayout.Button("android.test.canceled"))
			{
				IAP.Purchase("android.test.canceled", string.Empty);
			}
			if (GUILayout.Button(Constants.IAP_PRODUCT_ID_BONUSPACK))
			{
				IAP.Purchase(Constants.IAP_PRODUCT_ID_BONUSPACK, string.Empty);
			}
			GUILayout.EndHorizontal();
			return;
		}

		if (showMenu == SubMenu.achievements)
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.none;
			}

			// The area starts at x=50 to clear the corner button, and it is Screen.width wide, so
			// its right edge runs 50 pixels past the screen.
			GUILayout.BeginArea(new Rect(50, 0, Screen.width, Screen.height), GUI.skin.window);
			GUILayout.BeginHorizontal();
			for (int i=0; i<(int)ACHIEVEMENT.LAST; i++)
			{
				// Starts a new row every four buttons: at i=0, 4, 8 and so on the current row ends
				// and a new one begins. At i=0 this closes the row opened just above while it is
				// still empty. The reset button lands in the last row.
				if ((i%4)==0)
				{
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
				}
				if (GUILayout.Button(((ACHIEVEMENT)i).ToString()))
				{
					Scoreboard.instance.MarkAchievement((ACHIEVEMENT)i, true);
				}
			}
			if (GUILayout.Button("Reset Achievements"))
			{
				Scoreboard.instance.ResetAchievements();
			}
			GUILayout.EndHorizontal();
			GUILayout.EndArea();

			return;
		}

		if (showMenu == SubMenu.unlock)
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.none;
			}

			GUILayout.BeginArea(new Rect(50, 0, Screen.width, Screen.height), GUI.skin.window);
			// The skill values are formatted with "0%", which multiplies by 100, so a skill of
			// 0.25 shows as "25%".
			GUILayout.Label("Ticket: "+GlobalGameOptions.GetNumCollectedTicketTokensTotal()+
				" Stars: "+GlobalGameOptions.GetNumCollectedStarsTotal()+
				" Challenge: "+GlobalGameOptions.GetNumCompletedChallengesTotal()+
				string.Format(" Tricks: {0} Grinds: {1}", GlobalGameOptions.GetNumUnlockedTricks(), GlobalGameOptions.GetNumUnlockedGrinds())+
				string.Format(" Jump: {0:0%} Balance: {1:0%} Pedal: {2:0%}", GlobalGameOptions.GetJumpSkill(), GlobalGameOptions.GetBalanceSkill(), GlobalGameOptions.GetPedalSkill()));
			GUILayout.BeginHorizontal();
			// Each map's row cells and challenge buttons share one horizontal row, so the first
			// row holds four maps with five challenge indices each. The counts passed below (5, 2,
			// 1) are the number of challenge indices tried per map.
			DrawMapButton(MAP_ID.BEACH, "Beach");
			DrawChallengeButtons(MAP_ID.BEACH, "Beach", 5);
			DrawMapButton(MAP_ID.PARK, "Park");
			DrawChallengeButtons(MAP_ID.PARK, "Park", 5);
			DrawMapButton(MAP_ID.SCHOOL, "School");
			DrawChallengeButtons(MAP_ID.SCHOOL, "School", 5);
			DrawMapButton(MAP_ID.CITY, "City");
			DrawChallengeButtons(MAP_ID.CITY, "City", 5);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.HALFPIPE, "Half Pipe");
			DrawChallengeButtons(MAP_ID.HALFPIPE, "HalfPipe", 2);
			DrawMapButton(MAP_ID.MEGARAMP, "Megaramp");
			DrawChallengeButtons(MAP_ID.MEGARAMP, "MegaRamp", 1);
			// Maps without challenge buttons get only their label and placing buttons.
			DrawMapButton(MAP_ID.BMXGAMES, "BMXGames");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.BEACH2, "BEACH2");
			DrawMapButton(MAP_ID.BEACH3, "BEACH3");
			DrawMapButton(MAP_ID.BEACH4, "BEACH4");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.PARK2, "PARK2");
			DrawMapButton(MAP_ID.PARK3, "PARK3");
			DrawMapButton(MAP_ID.PARK4, "PARK4");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.SCHOOL2, "SCHOOL2");
			DrawMapButton(MAP_ID.SCHOOL3, "SCHOOL3");
			DrawMapButton(MAP_ID.SCHOOL4, "SCHOOL4");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.CITY2, "CITY2");
			DrawMapButton(MAP_ID.CITY3, "CITY3");
			DrawMapButton(MAP_ID.CITY4, "CITY4");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			DrawMapButton(MAP_ID.BMXGAMES2, "BMXGAMES2");
			DrawMapButton(MAP_ID.BMXGAMES3, "BMXGAMES3");
			DrawMapButton(MAP_ID.BMXGAMES4, "BMXGAMES4");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Relock Everything"))
			{
				// Relocking changes the saved progress; the refresh is needed so a running level
				// stops showing pieces collected before the relock.
				GlobalGameOptions.RelockEverything();
				if (GameMasterX.HasInstance())
				{
					GameMasterX.Instance().RefreshVisibleCollectables(true);
				}
			}
			if (GUILayout.Button("Wipe Purchase"))
			{
				GlobalGameOptions.SetDidPurchaseBonusPack(false);
			}
			if (GUILayout.Button("Grant Purchase"))
			{
				GlobalGameOptions.SetDidPurchaseBonusPack(true);
			}
			if (GUILayout.Button("reset scores"))
			{
				Scoreboard.instance.ResetScores();
			}
			if (GUILayout.Button("Skip Story Cheat"))
			{
				GlobalGameOptions.DbgCheatModeSkipStory();
			}
			GUILayout.EndHorizontal();
			GUILayout.EndArea();

			return;
		}
		if (showMenu == SubMenu.announce)
		{
			if (GUI.Button(new Rect(0, 0, 50, 50), "menu"))
			{
				showMenu = SubMenu.none;
			}

			// A fixed 400x320 area holds the announcer test buttons, four rows of popups plus one
			// random compliment.
			GUILayout.BeginArea(new Rect(50, 0, 400, 320), GUI.skin.window);
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("All Objectives Complete"))
			{
				Announcer.instance.ShowPopupTitleForAllObjectivesComplete();
			}
			if (GUILayout.Button("Main Objectives Complete"))
			{
				Announcer.instance.ShowPopupTitleForMainObjectivesComplete();
			}
			if (GUILayout.Button("Challenge Complete"))
			{
				Announcer.instance.ShowPopupTitleForChallengeComplete();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Challenge Failed"))
			{
				Announcer.instance.ShowPopupTitleForChallengeFailed();
			}
			if (GUILayout.Button("End Of Run"))
			{
				Announcer.instance.ShowPopupTitleForEndOfRun();
			}
			if (GUILayout.Button("Game Over"))
			{
				Announcer.instance.ShowPopupTitleForGameOver();
			}
			if (GUILayout.Button("Go"))
			{
				Announcer.instance.ShowPopupTitleForGo();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Time Up"))
			{
				Announcer.instance.ShowPopupTitleForTimeUp();
			}
			if (GUILayout.Button("Awesome"))
			{
				Announcer.instance.ShowPopupTitleForAwesome();
			}
			if (GUILayout.Button("Incredible"))
			{
				Announcer.instance.ShowPopupTitleForIncredible();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Nice Combo"))
			{
				Announcer.instance.ShowPopupTitleForNiceCombo();
			}
			if (GUILayout.Button("Rad"))
			{
				Announcer.instance.ShowPopupTitleForRad();
			}
			if (GUILayout.Button("Wow"))
			{
				Announcer.instance.ShowPopupTitleForWow();
			}
			GUILayout.EndHorizontal();

			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Random Compliment"))
			{
				Announcer.instance.ShowPopupTitleForRandomCompliment();
			}
			GUILayout.EndHorizontal();

			GUILayout.EndArea();

			return;
		}
	}


	/// <summary>
	/// Reads "Assets/GRin/&lt;fname&gt;" and writes "Assets/GRout/&lt;fname&gt;", overwriting any
	/// earlier output. One GhostRunEntry is reused for every record, and each field is overwritten
	/// before it is written out. Parsing and formatting both use the current culture. Any exception
	/// is logged, and the partial output file is deleted.
	/// </summary>
	private void ConvertGhostRun(string fname)
	{
		bool outputOpened = false;
		try
		{
			using StreamReader sr = new StreamReader("Assets/GRin/"+fname);
			using StreamWriter sw = new StreamWriter("Assets/GRout/"+fname, false);
			// Set only after both streams open, so a failure to open the writer does not delete an
			// older output file of the same name.
			outputOpened = true;

			GhostRunEntry entry = new GhostRunEntry();
			string sIn;
			string[] sa;

			// fix header
			sIn = sr.ReadLine();
			// The header needs at least 8 tab-separated fields, or sa[7] throws.
			sa = sIn.Split('\t');
			// Header fields 0 to 7 are written in the same order, tab-separated, with no trailing
			// tab.
			string sOut = string.Format("{0:D6}\t{1}\t{2}\t{3:D6}\t{4:D6}\t{5:D1}\t{6:D1}\t{7:D1}", sa[0],sa[1],sa[2],sa[3],sa[4],sa[5],sa[6],sa[7]);

			// Header fields 5 and 6 must parse as integers; only the value 1 turns on the
			// transient-mask section or the session section in every record that follows.
			bool doTransientSectionsForPlayback = int.Parse(sa[5])==1;
			bool doSessionSectionForPlayback = int.Parse(sa[6])==1;
			bool writeTransientData = doTransientSectionsForPlayback;
			bool writeSessionData = doSessionSectionForPlayback;
		
			sw.WriteLine(sOut);
			while (true)
			{
				sIn = sr.ReadLine();
				// End of file ends the loop; an empty line would instead fail on the first
				// int.Parse and abort the whole conversion.
				if (sIn==null)
					break;
				sa = sIn.Split('\t');
				int i=0;
				// Fields are read strictly in file order through the running index i. A record
				// with too few fields throws IndexOutOfRangeException, which the catch turns into
				// a deleted output file.
				entry.entryId = int.Parse(sa[i++]);
				entry.time = float.Parse(sa[i++]);
				entry.x = float.Parse(sa[i++]);
				entry.y = float.Parse(sa[i++]);
				entry.z = float.Parse(sa[i++]);
				entry.rx = float.Parse(sa[i++]);
				entry.ry = float.Parse(sa[i++]);
				entry.rz = float.Parse(sa[i++]);
				entry.vx = float.Parse(sa[i++]);
				entry.vy = float.Parse(sa[i++]);
				entry.vz = float.Parse(sa[i++]);
				entry.rpm = float.Parse(sa[i++]);
				entry.contactFx = float.Parse(sa[i++]);
				entry.contactFy = float.Parse(sa[i++]);
				entry.contactFz = float.Parse(sa[i++]);
				entry.contactRx = float.Parse(sa[i++]);
				entry.contactRy = float.Parse(sa[i++]);
				entry.contactRz = float.Parse(sa[i++]);
				entry.subY = float.Parse(sa[i++]);
				entry.anim = int.Parse(sa[i++]);
				entry.showWheels = int.Parse(sa[i++]);
				entry.wheelRotationF = float.Parse(sa[i++]);
				entry.wheelRotationR = float.Parse(sa[i++]);
				entry.numLives = int.Parse(sa[i++]);
				entry.scoreString = sa[i++];
				entry.normalSpeed = int.Parse(sa[i++]);
				entry.powerupTimePercent = float.Parse(sa[i++]);
				entry.bulletTimePercent = float.Parse(sa[i++]);
				entry.turboTimePercent = float.Parse(sa[i++]);
				entry.comboString = sa[i++];
				entry.trickString = sa[i++];
				entry.comboScoreString = sa[i++];
				entry.lastComboStringWon = sa[i++];
				entry.lastTrickStringWon = sa[i++];
				entry.lastComboScoreWon = sa[i++];
				entry.lastComboStringLost = sa[i++];
				entry.lastTrickStringLost = sa[i++];
				entry.lastComboScoreLost = sa[i++];
				entry.doTyreJumpF = int.Parse(sa[i++]);
				entry.doTyreJumpR = int.Parse(sa[i++]);
				entry.doTyreTouchF = int.Parse(sa[i++]);
				entry.doTyreTouchR = int.Parse(sa[i++]);
				entry.doTyreLandF = int.Parse(sa[i++]);
				entry.doTyreLandR = int.Parse(sa[i++]);
				entry.doTyreBurnF = int.Parse(sa[i++]);
				entry.doTyreBurnR = int.Parse(sa[i++]);
				entry.doTyreSkidF = int.Parse(sa[i++]);
				entry.doTyreSkidR = int.Parse(sa[i++]);
				entry.doRailGrindF = int.Parse(sa[i++]);
				entry.doRailGrindR = int.Parse(sa[i++]);
				if (doTransientSectionsForPlayback)
				{
					// The three masks are copied as raw strings, with no parsing.
					entry.healthTransientMask = sa[i++];
					entry.ticketTransientMask = sa[i++];
					entry.starTransientMask = sa[i++];
				}
				if (doSessionSectionForPlayback)
				{
					// The control mode decides how many button fields follow: 8 for STANDARD, 7
					// for SIMPLIFIED and none for any other value. autoBalanceOn and tiltValue are
					// always read after them.
					entry.playerControlsMode = int.Parse(sa[i++]);
					if (entry.playerControlsMode == (int)PlayerControls.ControlMode.STANDARD)
					{
						entry.standardPedalIsPressed = int.Parse(sa[i++]);
						entry.standardBrakeIsPressed = int.Parse(sa[i++]);
						entry.standardJumpIsPressed = int.Parse(sa[i++]);
						entry.standardGrindIsPressed = int.Parse(sa[i++]);
						entry.standardGrindIsPressedDir = int.Parse(sa[i++]);
						entry.standardTrickIsPressed = int.Parse(sa[i++]);
						entry.standardTrickIsPressedDir = int.Parse(sa[i++]);
						entry.standardFlipIsPressed = int.Parse(sa[i++]);
					}
					else if (entry.playerControlsMode == (int)PlayerControls.ControlMode.SIMPLIFIED)
					{
						entry.simplifiedBrakeIsPressed = int.Parse(sa[i++]);
						entry.simplifiedJumpIsPressed = int.Parse(sa[i++]);
						entry.simplifiedGrindIsPressed = int.Parse(sa[i++]);
						entry.simplifiedGrindIsPressedDir = int.Parse(sa[i++]);
						entry.simplifiedTrickIsPressed = int.Parse(sa[i++]);
						entry.simplifiedTrickIsPressedDir = int.Parse(sa[i++]);
						entry.simplifiedFlipIsPressed = int.Parse(sa[i++]);
					}
					entry.autoBalanceOn = int.Parse(sa[i++]);
					entry.tiltValue = float.Parse(sa[i++]);
				}

				// Writes 50 base fields, each followed by a tab, so every record line ends with a
				// tab. Float fields use "0.###", which rounds to at most three decimals and drops
				// trailing zeros: 1.23456 becomes "1.235" and 2.0 becomes "2".
				sOut = string.Format("{0}\t{1:0.###}\t{2:0.###}\t{3:0.###}\t{4:0.###}\t{5:0.###}\t{6:0.###}\t{7:0.###}\t{8:0.###}\t{9:0.###}\t{10:0.###}\t{11:0.###}\t{12:0.###}\t{13:0.###}\t{14:0.###}\t{15:0.###}\t{16:0.###}\t{17:0.###}\t{18:0.###}\t{19}\t{20}\t{21:0.###}\t{22:0.###}\t{23}\t{24}\t{25}\t{26:0.###}\t{27:0.###}\t{28:0.###}\t{29}\t{30}\t{31}\t{32}\t{33}\t{34}\t{35}\t{36}\t{37}\t{38}\t{39}\t{40}\t{41}\t{42}\t{43}\t{44}\t{45}\t{46}\t{47}\t{48}\t{49}\t", entry.entryId, entry.time, entry.x, entry.y, entry.z, entry.rx, entry.ry, entry.rz, entry.vx, entry.vy, entry.vz, entry.rpm, entry.contactFx, entry.contactFy, entry.contactFz, entry.contactRx, entry.contactRy, entry.contactRz, entry.subY, entry.anim, entry.showWheels, entry.wheelRotationF, entry.wheelRotationR, entry.numLives, entry.scoreString, entry.normalSpeed, entry.powerupTimePercent, entry.bulletTimePercent, entry.turboTimePercent, entry.comboString, entry.trickString, entry.comboScoreString, entry.lastComboStringWon, entry.lastTrickStringWon, entry.lastComboScoreWon, entry.lastComboStringLost, entry.lastTrickStringLost, entry.lastComboScoreLost, entry.doTyreJumpF, entry.doTyreJumpR, entry.doTyreTouchF, entry.doTyreTouchR, entry.doTyreLandF, entry.doTyreLandR, entry.doTyreBurnF, entry.doTyreBurnR, entry.doTyreSkidF, entry.doTyreSkidR, entry.doRailGrindF, entry.doRailGrindR);
				if (writeTransientData)
				{
					// The masks keep the order they were read in, each with its own trailing tab.
					sOut += string.Format("{0}\t{1}\t{2}\t", entry.healthTransientMask, entry.ticketTransientMask, entry.starTransientMask);
				}
				// The mode value is written first, then the mode's buttons (none for a mode other
				// than the two known ones), then autoBalanceOn and tiltValue.
				if (writeSessionData)
				{
					if (entry.playerControlsMode == (int)PlayerControls.ControlMode.STANDARD)
					{
						sOut += string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10:0.###}\t", entry.playerControlsMode, entry.standardPedalIsPressed, entry.standardBrakeIsPressed, entry.standardJumpIsPressed, entry.standardGrindIsPressed, entry.standardGrindIsPressedDir, entry.standardTrickIsPressed, entry.standardTrickIsPressedDir, entry.standardFlipIsPressed, entry.autoBalanceOn, entry.tiltValue);
					}
					else if (entry.playerControlsMode == (int)PlayerControls.ControlMode.SIMPLIFIED)
					{
						sOut += string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9:0.###}\t", entry.playerControlsMode, entry.simplifiedBrakeIsPressed, entry.simplifiedJumpIsPressed, entry.simplifiedGrindIsPressed, entry.simplifiedGrindIsPressedDir, entry.simplifiedTrickIsPressed, entry.simplifiedTrickIsPressedDir, entry.simplifiedFlipIsPressed, entry.autoBalanceOn, entry.tiltValue);
					}
					else
					{
						sOut += string.Format("{0}\t{1}\t{2:0.###}\t", entry.playerControlsMode, entry.autoBalanceOn, entry.tiltValue);
					}
				}
				// Each record is written as soon as it is built, so output up to the failing
				// record exists until the catch deletes it.
				sw.WriteLine(sOut);
			}
			sw.Close();
			sr.Close();
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
			// The using declarations have already closed both streams when the try block was left,
			// so the output file is no longer held open when it is deleted.
			if (outputOpened) File.Delete("Assets/GRout/"+fname);
		}
	}
}
