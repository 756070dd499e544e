using UnityEngine;
using System;

/// <summary>
/// The game's settings and progress, saved in PlayerPrefs.
/// </summary>
public static class GlobalGameOptions
{
    public static bool hasShownButtonRef = false;
    public static bool dbgDoDisableLevelSelect = false;

    /// <summary>
    /// A build fact: false only in the lite build.
    /// </summary>
    public static bool IsFullVersion()
    {
#if LITE_VERSION
        return false;
#else
        return true;
#endif
    }

    // SETTINGS
    public static GAME_DIFFICULTY GetGameDifficulty() { return (GAME_DIFFICULTY)PlayerPrefs.GetInt("GameDifficulty", (int)GAME_DIFFICULTY.EASY); }
    public static void SetGameDifficulty(GAME_DIFFICULTY difficulty) { PlayerPrefs.SetInt("GameDifficulty", (int)difficulty); }
    public static bool HasConfiguredDifficulty() { return PlayerPrefs.HasKey("GameDifficulty"); }

    public static GAME_MODE GetGameMode() { return (GAME_MODE)PlayerPrefs.GetInt("GameMode", (int)GAME_MODE.STORY); }
    public static void SetGameMode(GAME_MODE mode) { PlayerPrefs.SetInt("GameMode", (int)mode); }

    public static MAP_ID GetSelectedMapId() { return (MAP_ID)PlayerPrefs.GetInt("SelectedMap", (int)MAP_ID.BEACH); }
    public static void SetSelectedMapId(MAP_ID mapId) { PlayerPrefs.SetInt("SelectedMap", (int)mapId); }

    public static void SetControlMode(PlayerControls.ControlMode mode) { PlayerPrefs.SetInt("ControlMode", (int)mode); }
    public static bool HasConfiguredControls() { return PlayerPrefs.HasKey("ControlMode"); }

    public static MUSIC_OPTION GetMenuMusicState() { return (MUSIC_OPTION)PlayerPrefs.GetInt("MenuMusic", (int)MUSIC_OPTION.ON); }
    public static void SetMenuMusicState(MUSIC_OPTION option) { PlayerPrefs.SetInt("MenuMusic", (int)option); }

    public static bool GetDidPurchaseBonusPack() { return PlayerPrefs.GetInt("BonusPack", 0) == 1; }
    public static void SetDidPurchaseBonusPack(bool purchased) { PlayerPrefs.SetInt("BonusPack", purchased ? 1 : 0); }

    // PROGRESS
    /// <summary>
    /// BEACH is always open. A bonus level opens only with the bonus pack; any other map once the
    /// story map before it is complete at that difficulty.
    /// </summary>
    public static bool IsLevelUnlocked(GAME_DIFFICULTY difficulty, MAP_ID mapId)
    {
        if (Constants.IsABonusLevel(mapId))
        {
            return GetDidPurchaseBonusPack();
        }
        return mapId == MAP_ID.BEACH || IsLevelStoryComplete(difficulty, mapId - 1);
    }

    private static string StoryCompleteKey(GAME_DIFFICULTY difficulty, MAP_ID mapId) { return "StoryComplete_" + difficulty + "_" + mapId; }

    public static bool IsLevelStoryComplete(GAME_DIFFICULTY difficulty, MAP_ID mapId) { return PlayerPrefs.GetInt(StoryCompleteKey(difficulty, mapId), 0) == 1; }

    public static void SetLevelCompetitionPlacing(MAP_ID mapId, int placing) { PlayerPrefs.SetInt("CompetitionPlacing_" + mapId, placing); }

    public static void SetLevelCompetitionWon(MAP_ID mapId, bool won, bool unused) { PlayerPrefs.SetInt("CompetitionWon_" + mapId, won ? 1 : 0); }

    public static int GetNumCollectedStars(MAP_ID mapId) { return PlayerPrefs.GetInt("Stars_" + mapId, 0); }

    public static int GetNumCollectedTicketTokens(MAP_ID mapId) { return PlayerPrefs.GetInt("Tickets_" + mapId, 0); }

    /// <summary>
    /// Collected challenge pieces are kept as one bit per index.
    /// </summary>
    private static string CollectedKey(MAP_ID mapId, COLLECTABLE_PIECE piece) { return "Collected_" + mapId + "_" + piece; }

    private static int GetCollectedMask(MAP_ID mapId, COLLECTABLE_PIECE piece) { return PlayerPrefs.GetInt(CollectedKey(mapId, piece), 0); }

    public static int GetNumCompletedChallenges(MAP_ID mapId)
    {
        int count = 0;
        foreach (COLLECTABLE_PIECE piece in Enum.GetValues(typeof(COLLECTABLE_PIECE)))
        {
            for (int mask = GetCollectedMask(mapId, piece); mask != 0; mask >>= 1)
            {
                count += mask & 1;
            }
        }
        return count;
    }

    public static int GetNumCollectedStarsTotal() { return SumOverMaps(GetNumCollectedStars); }
    public static int GetNumCollectedTicketTokensTotal() { return SumOverMaps(GetNumCollectedTicketTokens); }
    public static int GetNumCompletedChallengesTotal() { return SumOverMaps(GetNumCompletedChallenges); }

    private static int SumOverMaps(Func<MAP_ID, int> count)
    {
        int total = 0;
        foreach (MAP_ID mapId in Enum.GetValues(typeof(MAP_ID)))
        {
            total += count(mapId);
        }
        return total;
    }

    private static bool IsTrickUnlocked(BIKE_TRICK_FAMILY trickFamily)
    {
        return Constants.IsTrickUnlockedInLiteVersion(trickFamily) || PlayerPrefs.GetInt("TrickUnlocked_" + trickFamily, 0) == 1;
    }

    private static int CountUnlockedTricks(string nameEnding)
    {
        int count = 0;
        foreach (BIKE_TRICK_FAMILY trickFamily in Enum.GetValues(typeof(BIKE_TRICK_FAMILY)))
        {
            if (IsTrickUnlocked(trickFamily) && trickFamily.ToString().EndsWith(nameEnding)) count++;
        }
        return count;
    }

    public static int GetNumUnlockedTricks() { return CountUnlockedTricks(""); }

    /// <summary>
    /// Grinds are the trick families whose names end in GRIND.
    /// </summary>
    public static int GetNumUnlockedGrinds() { return CountUnlockedTricks("GRIND"); }

    public static float GetJumpSkill() { return PlayerPrefs.GetFloat("JumpSkill", 0f); }
    public static float GetBalanceSkill() { return PlayerPrefs.GetFloat("BalanceSkill", 0f); }
    public static float GetPedalSkill() { return PlayerPrefs.GetFloat("PedalSkill", 0f); }

    /// <summary>
    /// Clears all progress. Settings and the bonus pack purchase are kept.
    /// </summary>
    public static void RelockEverything()
    {
        foreach (MAP_ID mapId in Enum.GetValues(typeof(MAP_ID)))
        {
            foreach (GAME_DIFFICULTY difficulty in Enum.GetValues(typeof(GAME_DIFFICULTY)))
            {
                PlayerPrefs.DeleteKey(StoryCompleteKey(difficulty, mapId));
            }
            foreach (COLLECTABLE_PIECE piece in Enum.GetValues(typeof(COLLECTABLE_PIECE)))
            {
                PlayerPrefs.DeleteKey(CollectedKey(mapId, piece));
            }
            PlayerPrefs.DeleteKey("CompetitionPlacing_" + mapId);
            PlayerPrefs.DeleteKey("CompetitionWon_" + mapId);
            PlayerPrefs.DeleteKey("Stars_" + mapId);
            PlayerPrefs.DeleteKey("Tickets_" + mapId);
        }
        foreach (BIKE_TRICK_FAMILY trickFamily in Enum.GetValues(typeof(BIKE_TRICK_FAMILY)))
        {
            PlayerPrefs.DeleteKey("TrickUnlocked_" + trickFamily);
        }
        PlayerPrefs.DeleteKey("JumpSkill");
        PlayerPrefs.DeleteKey("BalanceSkill");
        PlayerPrefs.DeleteKey("PedalSkill");
    }

    // DEBUG
    /// <summary>
    /// Marks the map story-complete at the current difficulty, which unlocks the next one.
    /// </summary>
    public static void DbgPretendLevelCompleted(MAP_ID mapId) { PlayerPrefs.SetInt(StoryCompleteKey(GetGameDifficulty(), mapId), 1); }

    public static void DbgCheatModeSkipStory()
    {
        for (MAP_ID mapId = MAP_ID.BEACH; mapId <= MAP_ID.BMXGAMES; mapId++)
        {
            DbgPretendLevelCompleted(mapId);
        }
    }

    public static bool DbgIsItemShowable(MAP_ID mapId, COLLECTABLE_PIECE piece, int index, bool unused)
    {
        return (GetCollectedMask(mapId, piece) & (1 << index)) == 0;
    }

    public static void DbgCollectCollectable(MAP_ID mapId, COLLECTABLE_PIECE piece, int index)
    {
        PlayerPrefs.SetInt(CollectedKey(mapId, piece), GetCollectedMask(mapId, piece) | (1 << index));
    }
}
