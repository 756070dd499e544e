/*
 * Keeps timed scores and achievement flags in PlayerPrefs, under keys built from the difficulty,
 * map and achievement enum names, and mirrors them to Google Play Games. Scores are read back as a
 * sorted top-five list, whose first entry is the top score that ResyncToServer submits.
 * MarkAchievement unlocks on the service at once when signed in, while ResyncToServer replays
 * every stored top score and achievement, doing nothing when signed out.
 */
using UnityEngine;
using System;
using System.Collections;
using ACHIEVEMENT = Constants.ACHIEVEMENT;

/// <summary>
/// Local timed scores and achievements, saved in PlayerPrefs, and their Google Play Games side.
/// </summary>
public class Scoreboard : MonoBehaviour
{
    public static Scoreboard instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Timed scores are saved per difficulty and map as comma-separated numbers.
    /// </summary>
    private static string TimedScoresKey(GAME_DIFFICULTY difficulty, MAP_ID mapId)
    {
        return "TimedScores_" + difficulty + "_" + mapId;
    }

    /// <summary>
    /// The top five, highest first, padded with 0.
    /// </summary>
    public ArrayList GetTimedScores(GAME_DIFFICULTY difficulty, MAP_ID mapId)
    {
        ArrayList scores = new ArrayList();
        // A missing key gives the empty default, so no scores are read; a non-numeric entry makes
        // int.Parse throw.
        foreach (string s in PlayerPrefs.GetString(TimedScoresKey(difficulty, mapId), "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            scores.Add(int.Parse(s));
        }
        scores.Sort();
        // Ascending sort then reverse gives highest first: "120,300" becomes 300,120 and is then
        // padded to 300,120,0,0,0.
        scores.Reverse();
        while (scores.Count < 5)
        {
            scores.Add(0);
        }
        // More than five saved scores are cut to the best five.
        return scores.GetRange(0, 5);
    }

    public int GetTimedTopScore(GAME_DIFFICULTY difficulty, MAP_ID mapId)
    {
        // The padding means index 0 always exists, and it is 0 when nothing is saved.
        return (int)GetTimedScores(difficulty, mapId)[0];
    }

    public void ResetScores()
    {
        foreach (GAME_DIFFICULTY difficulty in Enum.GetValues(typeof(GAME_DIFFICULTY)))
        {
            foreach (MAP_ID mapId in Enum.GetValues(typeof(MAP_ID)))
            {
                PlayerPrefs.DeleteKey(TimedScoresKey(difficulty, mapId));
            }
        }
    }

    private static string AchievementKey(ACHIEVEMENT achievement)
    {
        return "Achievement_" + achievement;
    }

    /// <summary>
    /// Saves the achievement; when signed in, it is unlocked on Google Play Games too.
    /// </summary>
    public void MarkAchievement(ACHIEVEMENT achievement, bool achieved)
    {
        PlayerPrefs.SetInt(AchievementKey(achievement), achieved ? 1 : 0);
        if (achieved && PlayGameServices.isSignedIn())
        {
            PlayGameServices.unlockAchievement(Constants.GetAchievementGooglePlay(achievement));
        }
    }

    private bool HasAchievement(ACHIEVEMENT achievement)
    {
        return PlayerPrefs.GetInt(AchievementKey(achievement), 0) == 1;
    }

    public void ResetAchievements()
    {
        // Walks the enum values from 0 up to the one before LAST.
        for (ACHIEVEMENT a = 0; a < ACHIEVEMENT.LAST; a++)
        {
            PlayerPrefs.DeleteKey(AchievementKey(a));
        }
    }

    /// <summary>
    /// Sends every saved timed top score to its board and every saved achievement.
    /// </summary>
    public void ResyncToServer()
    {
        if (!PlayGameServices.isSignedIn())
        {
            return;
        }
        foreach (GAME_DIFFICULTY difficulty in Enum.GetValues(typeof(GAME_DIFFICULTY)))
        {
            foreach (MAP_ID mapId in Enum.GetValues(typeof(MAP_ID)))
            {
                // The board depends only on map and build, so every difficulty's top score for a
                // map goes to the same board.
                string board = Constants.GetScoreBoardGooglePlay(GAME_MODE.TIMED, mapId, GlobalGameOptions.IsFullVersion());
                int score = GetTimedTopScore(difficulty, mapId);
                // Maps with no board or no score above 0 are skipped.
                if (board != string.Empty && score > 0)
                {
                    PlayGameServices.submitScore(board, score);
                }
            }
        }
        for (ACHIEVEMENT a = 0; a < ACHIEVEMENT.LAST; a++)
        {
            if (HasAchievement(a))
            {
                PlayGameServices.unlockAchievement(Constants.GetAchievementGooglePlay(a));
            }
        }
    }

    public void ShowAchievements()
    {
        PlayGameServices.showAchievements();
    }

    public void ShowLeaderboards()
    {
        PlayGameServices.showLeaderboards();
    }
}
