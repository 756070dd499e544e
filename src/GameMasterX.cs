using UnityEngine;

/// <summary>
/// One per level: pause state and the level's challenge markers.
/// </summary>
public class GameMasterX : MonoBehaviour
{
    private static GameMasterX instance;

    public GameObject[] easyChallengeMarkers = new GameObject[0];
    public GameObject[] normalChallengeMarkers = new GameObject[0];

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static bool HasInstance()
    {
        return instance;
    }

    public static GameMasterX Instance()
    {
        return instance;
    }

    public bool IsPaused()
    {
        return Time.timeScale == 0;
    }

    private GameObject[] GetMarkers(COLLECTABLE_PIECE piece)
    {
        return piece == COLLECTABLE_PIECE.EASY_CHALLENGE ? easyChallengeMarkers : normalChallengeMarkers;
    }

    public bool IsCollectablePiecesEnabled(COLLECTABLE_PIECE piece)
    {
        return GetMarkers(piece).Length > 0;
    }

    /// <summary>
    /// Shows each marker whose piece is still to be collected on the selected map, hides the rest.
    /// </summary>
    public void RefreshVisibleCollectables(bool unused)
    {
        foreach (COLLECTABLE_PIECE piece in System.Enum.GetValues(typeof(COLLECTABLE_PIECE)))
        {
            GameObject[] markers = GetMarkers(piece);
            for (int i = 0; i < markers.Length; i++)
            {
                markers[i].SetActive(GlobalGameOptions.DbgIsItemShowable(GlobalGameOptions.GetSelectedMapId(), piece, i, false));
            }
        }
    }
}
