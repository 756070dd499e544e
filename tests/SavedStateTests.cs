using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ACHIEVEMENT = Constants.ACHIEVEMENT;

public class SavedStateTests : SceneTest
{
    [Fact]
    public void ResetDataRelocksAndGoesBackToStory()
    {
        GlobalGameOptions.DbgPretendLevelCompleted(MAP_ID.BEACH);
        GlobalGameOptions.SetGameMode(GAME_MODE.TIMED);
        Tap("resetDataButton");
        Assert.Equal("resetDataConfirmationPanel", Panel());
        Tap("resetDataConfirmButton");
        Assert.False(GlobalGameOptions.IsLevelStoryComplete(GAME_DIFFICULTY.EASY, MAP_ID.BEACH));
        Assert.Equal(GAME_MODE.STORY, GlobalGameOptions.GetGameMode());
        Assert.Equal("mainMenuPanel", Panel());
    }

#if LITE_VERSION
    [Fact]
    public void LiteLocalScoresListTheTopFiveOnSchool()
    {
        PlayerPrefs.SetString("TimedScores_EASY_SCHOOL", "5,900,12000");
        Tap("localscoresButton");
        Assert.Equal("\t1.\t12,000\n\t2.\t900\n\t3.\t5\n\t4.\t0\n\t5.\t0\n", Text("localscoresLiteText"));
        Assert.Equal("", Text("localscoresFullColumOneNamesText"));
    }

    [Fact]
    public void LiteReplayButtonTakesInputOnlyWithASavedTimedGhostRun()
    {
        Assert.True(Shown("liteHighscoreReplayButton"));
        Assert.False(scene.Get<UIButton>("liteHighscoreReplayButton").controlIsEnabled);
        Directory.CreateDirectory(dataPath);
        File.WriteAllText(Path.Combine(dataPath, "GhostRun_TIMED_EASY_BEACH_-1.txt"), "");
        Restart();
        Assert.True(scene.Get<UIButton>("liteHighscoreReplayButton").controlIsEnabled);
    }
#else
    [Fact]
    public void FullLocalScoresShowEveryMapInTwoColumns()
    {
        PlayerPrefs.SetString("TimedScores_EASY_BEACH", "700,12345");
        PlayerPrefs.SetString("TimedScores_EASY_BMXGAMES4", "42");
        PlayerPrefs.SetString("TimedScores_NORMAL_PARK", "999");
        Tap("localscoresButton");
        Assert.Equal("localscoresPanel", Panel());
        Assert.StartsWith("Beach:\nPark:\nSchool:\n", Text("localscoresFullColumOneNamesText"));
        Assert.Equal("12,345\n" + string.Concat(Enumerable.Repeat("0\n", 10)), Text("localscoresFullColumOneScoresText"));
        Assert.EndsWith("BMX Cup 3:\nBMX Cup 4:\n", Text("localscoresFullColumTwoNamesText"));
        Assert.EndsWith("0\n42\n", Text("localscoresFullColumTwoScoresText"));
        Assert.Equal("", Text("localscoresLiteText"));
    }

    [Fact]
    public void ReplayButtonIsHiddenInTheFullBuild()
    {
        Assert.False(Shown("liteHighscoreReplayButton"));
    }
#endif

    [Fact]
    public void TopFiveIsHighestFirstAndPadded()
    {
        PlayerPrefs.SetString("TimedScores_NORMAL_CITY", "3,80,7,1000,20,5,60");
        Assert.Equal(new object[] { 1000, 80, 60, 20, 7 }, Scoreboard.instance.GetTimedScores(GAME_DIFFICULTY.NORMAL, MAP_ID.CITY).ToArray());
        Assert.Equal(new object[] { 0, 0, 0, 0, 0 }, Scoreboard.instance.GetTimedScores(GAME_DIFFICULTY.EASY, MAP_ID.CITY).ToArray());
    }

    [Fact]
    public void OverlayMapButtonsCompleteAMapAndSetPlacings()
    {
        Assert.Contains("Park (Locked)\nC:0 S:0 T:0", Gui("menu", "unlock"));
        var labels = Gui("Beach (Current)");
        Assert.Contains("Beach\nC:0 S:0 T:0", labels);
        Assert.Contains("Park (Current)\nC:0 S:0 T:0", labels);
        Gui("1 #2");
        Assert.Equal(1, PlayerPrefs.GetInt("CompetitionPlacing_PARK"));
        Assert.False(PlayerPrefs.HasKey("CompetitionPlacing_BEACH"));
        Gui("2");
        Assert.Equal(2, PlayerPrefs.GetInt("CompetitionPlacing_BEACH"));
        Assert.Equal(0, PlayerPrefs.GetInt("CompetitionWon_BEACH"));
        Gui("1");
        Assert.Equal(1, PlayerPrefs.GetInt("CompetitionPlacing_BEACH"));
        Assert.Equal(1, PlayerPrefs.GetInt("CompetitionWon_BEACH"));
    }

    [Fact]
    public void OverlayUnlockMenuRowOfActions()
    {
        PlayerPrefs.SetString("TimedScores_EASY_PARK", "10");
        Gui("menu", "unlock", "Skip Story Cheat");
        Assert.True(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.EASY, MAP_ID.BMXGAMES));
        Assert.Contains("BEACH2 (Current)\nC:0 S:0 T:0", Gui("Grant Purchase"));
        Assert.Contains("BEACH2 (Locked)\nC:0 S:0 T:0", Gui("Wipe Purchase"));
        Gui("reset scores");
        Assert.Equal(0, Scoreboard.instance.GetTimedTopScore(GAME_DIFFICULTY.EASY, MAP_ID.PARK));
        Assert.Contains("Park (Locked)\nC:0 S:0 T:0", Gui("Relock Everything"));
    }

    [Fact]
    public void OverlayChallengeButtonsCollectInsideALevel()
    {
        Assert.DoesNotContain("0", Gui("menu", "unlock"));
        GameMasterX level = new GameObject("level").AddComponent<GameMasterX>();
        level.easyChallengeMarkers = Enumerable.Range(0, 4).Select(i => new GameObject("marker" + i)).ToArray();
        Assert.Contains("0", Gui());
        var labels = Gui("0");
        Assert.Contains("Beach (Current)\nC:1 S:0 T:0", labels);
        Assert.False(level.easyChallengeMarkers[0].activeSelf);
        Assert.True(level.easyChallengeMarkers[1].activeSelf);
        Assert.Equal(1, GlobalGameOptions.GetNumCompletedChallengesTotal());
        Gui("3 #2");
        Assert.False(level.easyChallengeMarkers[3].activeSelf);
        Assert.False(PlayerPrefs.HasKey("CompetitionPlacing_BEACH"));

        // Outside a pause, a level hides the overlay unless it always shows.
        scene.Get<DbgOnGUIScript>().alwaysShow = false;
        Assert.Empty(Gui());
        Time.timeScale = 0;
        Assert.NotEmpty(Gui());
    }

    [Fact]
    public void OverlayAchievementButtonsMarkAndReset()
    {
        Gui("menu", "Achievements", "POGO");
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement_POGO"));
        Assert.DoesNotContain("unlockAchievement", output.ToString());
        PlayGameServices.authenticate();
        Gui("LONG_ENDO");
        Assert.Contains("unlockAchievement " + Constants.GetAchievementGooglePlay(ACHIEVEMENT.LONG_ENDO), output.ToString());
        Gui("Reset Achievements");
        Assert.False(PlayerPrefs.HasKey("Achievement_POGO"));
    }

    [Fact]
    public void StoryMapsUnlockInOrderPerDifficulty()
    {
        Assert.True(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.NORMAL, MAP_ID.BEACH));
        GlobalGameOptions.SetGameDifficulty(GAME_DIFFICULTY.NORMAL);
        GlobalGameOptions.DbgPretendLevelCompleted(MAP_ID.BEACH);
        Assert.True(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.NORMAL, MAP_ID.PARK));
        Assert.False(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.EASY, MAP_ID.PARK));
        Assert.False(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.NORMAL, MAP_ID.SCHOOL));
    }

    [Fact]
    public void BonusLevelsOpenOnlyWithThePurchase()
    {
        GlobalGameOptions.DbgCheatModeSkipStory();
        Assert.False(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.EASY, MAP_ID.BEACH2));
        GlobalGameOptions.SetDidPurchaseBonusPack(true);
        Assert.True(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.NORMAL, MAP_ID.BMXGAMES4));
    }

    [Fact]
    public void RelockKeepsSettingsAndThePurchase()
    {
        GlobalGameOptions.SetGameDifficulty(GAME_DIFFICULTY.NORMAL);
        GlobalGameOptions.SetControlMode(PlayerControls.ControlMode.SIMPLIFIED);
        GlobalGameOptions.SetMenuMusicState(MUSIC_OPTION.OFF);
        GlobalGameOptions.SetDidPurchaseBonusPack(true);
        GlobalGameOptions.DbgCheatModeSkipStory();
        GlobalGameOptions.DbgCollectCollectable(MAP_ID.CITY, COLLECTABLE_PIECE.NORMAL_CHALLENGE, 2);
        GlobalGameOptions.RelockEverything();
        Assert.False(GlobalGameOptions.IsLevelUnlocked(GAME_DIFFICULTY.NORMAL, MAP_ID.PARK));
        Assert.Equal(0, GlobalGameOptions.GetNumCompletedChallengesTotal());
        Assert.Equal(GAME_DIFFICULTY.NORMAL, GlobalGameOptions.GetGameDifficulty());
        Assert.True(GlobalGameOptions.HasConfiguredControls());
        Assert.Equal(MUSIC_OPTION.OFF, GlobalGameOptions.GetMenuMusicState());
        Assert.True(GlobalGameOptions.GetDidPurchaseBonusPack());
    }
}
