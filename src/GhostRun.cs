using UnityEngine;
using System.IO;

public class GhostRun : MonoBehaviour
{
    /// <summary>
    /// A saved ghost run is the file GhostRun_MODE_DIFFICULTY_MAP_SLOT.txt in the persistent data path.
    /// </summary>
    private static string GetFilename(GAME_MODE gameMode, GAME_DIFFICULTY difficulty, MAP_ID mapId, int slot)
    {
        return Path.Combine(Application.persistentDataPath, string.Format("GhostRun_{0}_{1}_{2}_{3}.txt", gameMode, difficulty, mapId, slot));
    }

    public static bool HasExistingGhostRunForLevel(GAME_MODE gameMode, GAME_DIFFICULTY difficulty, MAP_ID mapId, int slot)
    {
        return File.Exists(GetFilename(gameMode, difficulty, mapId, slot));
    }
}
