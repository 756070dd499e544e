using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
#if LITE_VERSION
    [Fact]
    public void LitePlayAlwaysAsksDifficultyThenLoadsSchool()
    {
        Tap("playButton");
        Tap("chooseNormalDifficultyButton");
        Tap("chooseStandardControlsButton");
        Assert.Equal(new[] { "School" }, Application.loadedLevels);
        Assert.Equal(GAME_MODE.TIMED, GlobalGameOptions.GetGameMode());
        Tap("playButton");
        Assert.Equal("chooseDifficultyPanel", Panel());
        Tap("chooseEasyDifficultyButton");
        Assert.Equal(2, Application.loadedLevels.Count);
        Assert.Equal(GAME_DIFFICULTY.EASY, GlobalGameOptions.GetGameDifficulty());
    }
#else
    [Fact]
    public void FullPlayAsksUntilConfiguredThenSelectsALevel()
    {
        Tap("playButton");
        Assert.Equal("chooseDifficultyPanel", Panel());
        Tap("chooseNormalDifficultyButton");
        Assert.Equal("chooseControlsPanel", Panel());
        Tap("chooseSimplifiedControlsButton");
        Assert.Equal("levelSelectPanel", Panel());
        Assert.Equal("Beach", Text("levelSelectTitleText"));
        Tap("levelSelectBackButton");
        Assert.Equal("mainMenuPanel", Panel());
        Tap("playButton");
        Assert.Equal("levelSelectPanel", Panel());

        Tap("levelSelectPreviousButton");
        Assert.Equal("BMX Cup 4 (Locked)", Text("levelSelectTitleText"));
        Tap("levelSelectPlayButton");
        Assert.Equal("BMX Cup 4 is locked.", Text("statusText"));
        Assert.Empty(Application.loadedLevels);
        Tap("levelSelectNextButton");
        Tap("levelSelectModeButton");
        Assert.Equal("TIMED", Text("levelSelectModeText"));
        Tap("levelSelectPlayButton");
        Assert.Equal(new[] { "Beach" }, Application.loadedLevels);
        Assert.Equal(GAME_MODE.TIMED, GlobalGameOptions.GetGameMode());
    }
#endif

    [Fact]
    public void OptionsSwitchMusicAndChooseControls()
    {
        Assert.Contains("MenuMusic plays", output.ToString());
        Tap("optionsButton");
        Assert.Equal("optionsPanel", Panel());
        Tap("optionsMusicOffButton");
        Assert.False(scene.Get<AudioSource>("MenuMusic").isPlaying);
        Tap("optionsControlsButton");
        Tap("chooseSimplifiedControlsButton");
        Assert.Equal("optionsPanel", Panel());
        Assert.True(GlobalGameOptions.HasConfiguredControls());
        Tap("optionsBackButton");
        Assert.Equal("mainMenuPanel", Panel());
        Restart();
        Assert.False(scene.Get<AudioSource>("MenuMusic").isPlaying);
        Tap("optionsButton");
        Tap("optionsMusicOnButton");
        Assert.True(scene.Get<AudioSource>("MenuMusic").isPlaying);
    }

    [Fact]
    public void MoreOpensPagesAndCredits()
    {
        Tap("moreButton");
        Assert.Equal("morePanel", Panel());
        Tap("moreWebsiteButton");
        Tap("moreRateUsButton");
        Tap("moreFacebookButton");
        Tap("moreTwitterButton");
        Assert.Equal(new[] { "http://www.studio-games.example/", Constants.GetRateAppStoreURL(), "http://facebook.com/StudioGames", "http://twitter.com/StudioGames" }, Application.openedURLs);
        Tap("creditsButton");
        Assert.Equal("creditsPanel", Panel());
        Tap("creditsBackButton");
        Assert.Equal("morePanel", Panel());
        Tap("moreBackButton");
        Assert.Equal("mainMenuPanel", Panel());
    }

    [Fact]
    public void BuyNowOpensTheFullVersionPage()
    {
        Tap("buyNowButton");
        Assert.Equal(new[] { Constants.GetBuyFullVersionURL() }, Application.openedURLs);
    }

    [Fact]
    public void EveryMenuButtonPlaysItsSound()
    {
        foreach (UIButton button in typeof(MainMenu).GetFields().Select(f => f.GetValue(scene.Get<MainMenu>())).OfType<UIButton>())
        {
            if (!button.gameObject.activeInHierarchy) continue;
            int before = output.ToString().Split('\n').Length;
            Tap(button.name);
            Assert.True(output.ToString().Split('\n').Skip(before - 1).Any(l => l.Contains("plays menuButtonClip once")), button.name);
        }
    }

    [Fact]
    public void OverlayAnnounceMenuShowsEachTitle()
    {
        Gui("menu", "Announce");
        foreach (string title in new[] { "All Objectives Complete", "Main Objectives Complete", "Challenge Complete", "Challenge Failed", "End Of Run", "Game Over", "Go", "Time Up", "Awesome", "Incredible", "Nice Combo", "Rad", "Wow" })
        {
            Gui(title);
            Assert.Equal(title, Text("popupTitleText"));
        }
        Gui("Random Compliment");
        Assert.Contains(Text("popupTitleText"), new[] { "Awesome", "Incredible", "Nice Combo", "Rad", "Wow" });
        Host.Advance(3f);
        Assert.Equal("", Text("popupTitleText"));
    }
}
