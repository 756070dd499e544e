/*
 * Checks the static lookups in Constants: store leaderboard ids by mode, map and build,
 * achievement ids and texts, map file names and titles, story cut-scene and bonus-level rules,
 * lite trick unlocks and landscape screen figures. Each test calls the lookups directly with enum
 * values and compares the results with expected strings or derived counts. Several tests sweep
 * every enum value and count distinct results to show each value has its own entry, so a new enum
 * member must also get its entries. No scene is loaded, but the landscape test writes the static
 * Screen size and restores it afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ACHIEVEMENT = Constants.ACHIEVEMENT;

public class ConstantsTests
{
    /// <summary>
    /// These forwarders keep the asserts short; the third argument picks the full build (true) or
    /// the lite build (false).
    /// </summary>
    static string GC(GAME_MODE g, MAP_ID m, bool full) => Constants.GetScoreBoardGCID(g, m, full);
    static string GP(GAME_MODE g, MAP_ID m, bool full) => Constants.GetScoreBoardGooglePlay(g, m, full);

    [Fact]
    public void StoreBoardsDependOnModeMapAndBuild()
    {
        // Full TIMED: variants share a Game Center board, not a Google Play one.
        Assert.Equal("TIMED_BEACH", GC(GAME_MODE.TIMED, MAP_ID.BEACH, true));
        // BEACH3 gets the same Game Center id as BEACH, while the next two asserts show that their
        // Google Play ids differ.
        Assert.Equal("TIMED_BEACH", GC(GAME_MODE.TIMED, MAP_ID.BEACH3, true));
        Assert.Equal("CgkIxeXLj58HEAIQLg", GP(GAME_MODE.TIMED, MAP_ID.BEACH, true));
        Assert.Equal("CgkIxeXLj58HEAIQPQ", GP(GAME_MODE.TIMED, MAP_ID.BEACH3, true));
        Assert.Equal("COMPETITION_CITY", GC(GAME_MODE.COMPETITION, MAP_ID.CITY2, true));
        Assert.Equal("CgkIxeXLj58HEAIQVA", GP(GAME_MODE.COMPETITION, MAP_ID.CITY2, true));
        // STORY has no board in either store, and the lookups report this as an empty string
        // rather than null.
        Assert.Equal("", GC(GAME_MODE.STORY, MAP_ID.BEACH, true));
        Assert.Equal("", GP(GAME_MODE.STORY, MAP_ID.BEACH, true));
        // Lite: only TIMED SCHOOL has a board.
        Assert.Equal("TIMED_SCHOOL_LITE", GC(GAME_MODE.TIMED, MAP_ID.SCHOOL, false));
        Assert.Equal("CgkIpp_Z0v8dEAIQDw", GP(GAME_MODE.TIMED, MAP_ID.SCHOOL, false));
        // Joining both lookups checks both in one assert, because the result is empty only when
        // each part is empty.
        Assert.Equal("", GC(GAME_MODE.TIMED, MAP_ID.BEACH, false) + GP(GAME_MODE.TIMED, MAP_ID.BEACH, false));
        Assert.Equal("", GC(GAME_MODE.COMPETITION, MAP_ID.SCHOOL, false) + GP(GAME_MODE.COMPETITION, MAP_ID.SCHOOL, false));
        // Every full TIMED/COMPETITION map has boards, Google Play ones all distinct.
        var modes = new[] { GAME_MODE.TIMED, GAME_MODE.COMPETITION };
        var maps = System.Enum.GetValues<MAP_ID>();
        // Game Center ids may repeat across map variants, so this sweep only checks that none of
        // them is empty.
        Assert.DoesNotContain("", modes.SelectMany(g => maps.Select(m => GC(g, m, true))));
        // With N maps and two modes there are 2N lookups, so 2N distinct non-empty ids means none
        // is empty and no two are the same.
        Assert.Equal(2 * maps.Length, modes.SelectMany(g => maps.Select(m => GP(g, m, true))).Where(s => s != "").Distinct().Count());
    }

    [Fact]
    public void AchievementIdsAndTexts()
    {
        // HIGH_JUMPER has a numeric Game Center id, while WIN_COMPETITION_BEACH2 uses its own
        // name, so this mapping does not follow one pattern.
        Assert.Equal("980722", Constants.GetAchievementGCID(ACHIEVEMENT.HIGH_JUMPER));
        Assert.Equal("WIN_COMPETITION_BEACH2", Constants.GetAchievementGCID(ACHIEVEMENT.WIN_COMPETITION_BEACH2));
        Assert.Equal("CgkIxeXLj58HEAIQAQ", Constants.GetAchievementGooglePlay(ACHIEVEMENT.HIGH_JUMPER));
        Assert.Equal("High Jumper\n[#ffffffff]Perform a 20m Big Air", Constants.GetAchievementNameAndInstructions(ACHIEVEMENT.HIGH_JUMPER));
        Assert.Equal("http://www.bike-games-studio.example/hotlinks/pocketbmx/achievements/POGO", Constants.GetAchievementFBURL(ACHIEVEMENT.POGO));
        // An unlisted value gives empty ids and texts.
        Assert.Equal("", Constants.GetAchievementGCID(ACHIEVEMENT.LAST) + Constants.GetAchievementGooglePlay(ACHIEVEMENT.LAST));
        // Even when it has no name or instructions, the joined text keeps the newline and the
        // colour tag. This shows it is built as name, newline, tag, instructions.
        Assert.Equal("\n[#ffffffff]", Constants.GetAchievementNameAndInstructions(ACHIEVEMENT.LAST));
        // Each real achievement has its own ids and texts.
        var all = System.Enum.GetValues<ACHIEVEMENT>().Where(a => a != ACHIEVEMENT.LAST).ToList();
        // Each of the four lookups must give a distinct non-empty value for every achievement
        // except LAST, which is left out because it maps to empty.
        foreach (System.Func<ACHIEVEMENT, string> f in new System.Func<ACHIEVEMENT, string>[] {
            Constants.GetAchievementGCID, Constants.GetAchievementGooglePlay, Constants.GetAchievementString, Constants.GetAchievementInstructions })
            Assert.Equal(all.Count, all.Select(f).Where(s => s != "").Distinct().Count());
    }

    [Fact]
    public void MapFileNamesAndTitles()
    {
        Assert.Equal("Half Pipe", Constants.GetMapFilename(MAP_ID.HALFPIPE));
        Assert.Equal("BMX Cup - 02", Constants.GetMapFilename(MAP_ID.BMXGAMES2));
        Assert.Equal("BMX Cup 2", Constants.GetMapTitle(MAP_ID.BMXGAMES2));
        // An out-of-range value falls back to "unknown " plus its number in both lookups instead
        // of throwing.
        Assert.Equal("unknown 99", Constants.GetMapFilename((MAP_ID)99));
        Assert.Equal("unknown 99", Constants.GetMapTitle((MAP_ID)99));
        var maps = System.Enum.GetValues<MAP_ID>();
        // Counting distinct names after dropping the "unknown" fallback shows that every defined
        // map has its own file name.
        Assert.Equal(maps.Length, maps.Select(Constants.GetMapFilename).Where(s => !s.StartsWith("unknown")).Distinct().Count());
        Assert.Equal(maps.Length, maps.Select(Constants.GetMapTitle).Where(s => !s.StartsWith("unknown")).Distinct().Count());
    }

    [Fact]
    public void OnlyBaseMapsHaveStoryCutScenesAndTheRestAreBonusLevels()
    {
        foreach (MAP_ID m in System.Enum.GetValues<MAP_ID>())
        {
            // This relies on declaration order: maps up to and including BMXGAMES are base maps,
            // and every later one is a bonus level.
            bool isBase = m <= MAP_ID.BMXGAMES;
            // Cut scenes exist only in STORY mode, and only for base maps.
            Assert.Equal(isBase, Constants.HasCutScene(GAME_MODE.STORY, m));
            Assert.False(Constants.HasCutScene(GAME_MODE.TIMED, m));
            Assert.False(Constants.HasCutScene(GAME_MODE.COMPETITION, m));
            Assert.Equal(!isBase, Constants.IsABonusLevel(m));
        }
    }

    [Fact]
    public void LiteVersionUnlocksOnlyTheBasicTricks()
    {
        // Assert.Equal compares the sequences in order, so the expected array follows the enum's
        // declaration order.
        Assert.Equal(new[] { BIKE_TRICK_FAMILY.TABLETOP, BIKE_TRICK_FAMILY.FIFTYFIFTYGRIND, BIKE_TRICK_FAMILY.NOHANDER,
                BIKE_TRICK_FAMILY.CANCAN, BIKE_TRICK_FAMILY.BARSPIN, BIKE_TRICK_FAMILY.RAILRIDE },
            System.Enum.GetValues<BIKE_TRICK_FAMILY>().Where(Constants.IsTrickUnlockedInLiteVersion));
        // An undefined family counts as unlocked, so in the lite build the check treats anything
        // outside the locked families as unlocked.
        Assert.True(Constants.IsTrickUnlockedInLiteVersion((BIKE_TRICK_FAMILY)99));
    }

    [Fact]
    public void LandscapeFiguresTakeTheLongerSideAsWidth()
    {
        // Screen is shared static state, so the finally block puts back 1280x720 even when an
        // assert fails.
        try
        {
            // Portrait case, 1080 wide and 1920 tall: the landscape width must be the larger side,
            // 1920, and the aspect ratio 1920/1080, about 1.78.
            Screen.width = 1080;
            Screen.height = 1920;
            Assert.Equal(1920f, Constants.GetLandscapeScreenWidth());
            Assert.Equal(1080f, Constants.GetLandscapeScreenHeight());
            Assert.Equal(1920f / 1080f, Constants.GetLandscapeAspectRatio());
            // The screen is already landscape, so the values pass through unchanged.
            Screen.width = 1280;
            Screen.height = 720;
            Assert.Equal(1280f, Constants.GetLandscapeScreenWidth());
            Assert.Equal(720f, Constants.GetLandscapeScreenHeight());
        }
        finally
        {
            Screen.width = 1280;
            Screen.height = 720;
        }
    }
}
