/*
 * The selected map and mode live in PlayerPrefs through GlobalGameOptions, not in fields, so
 * Refresh reads them back after every change. Start attaches the five button delegates, and each
 * one acts only on a pointer release. Show(true) brings in the panel and refreshes its texts. The
 * play button loads the map's scene only when the map is unlocked at the current difficulty.
 */
using UnityEngine;

/// <summary>
/// The level select panel: pick a map and a mode, then play.
/// </summary>
public class LevelSelectMenu : MonoBehaviour
{
    public SoundFXManager soundFXManager;
    public UIPanelManager panelManager;
    public UIPanel mainMenuPanel;
    public TimedFadeText statusText;

    public UIPanel levelSelectPanel;
    public SpriteText levelSelectTitleText;
    public SpriteText levelSelectModeText;
    public UIButton levelSelectPreviousButton;
    public UIButton levelSelectNextButton;
    public UIButton levelSelectModeButton;
    public UIButton levelSelectPlayButton;
    public UIButton levelSelectBackButton;

    void Start()
    {
        levelSelectPreviousButton.SetInputDelegate(PreviousButtonDelegate);
        levelSelectNextButton.SetInputDelegate(NextButtonDelegate);
        levelSelectModeButton.SetInputDelegate(ModeButtonDelegate);
        levelSelectPlayButton.SetInputDelegate(PlayButtonDelegate);
        levelSelectBackButton.SetInputDelegate(BackButtonDelegate);
    }

    /// <summary>
    /// The lite build plays the timed SCHOOL map only.
    /// </summary>
    public void PlayLite()
    {
        GlobalGameOptions.SetSelectedMapId(MAP_ID.SCHOOL);
        GlobalGameOptions.SetGameMode(GAME_MODE.TIMED);
        // The map and mode are stored before loading, so they remain the saved selection.
        Application.LoadLevel(Constants.GetMapFilename(MAP_ID.SCHOOL));
    }

    /// <summary>
    /// Show(false) brings the main menu panel in rather than just hiding this one, and only
    /// Show(true) refreshes the texts.
    /// </summary>
    public void Show(bool show)
    {
        if (show)
        {
            panelManager.BringIn(levelSelectPanel);
            Refresh();
        }
        else
        {
            panelManager.BringIn(mainMenuPanel);
        }
    }

    private bool IsSelectedMapUnlocked()
    {
        return GlobalGameOptions.IsLevelUnlocked(GlobalGameOptions.GetGameDifficulty(), GlobalGameOptions.GetSelectedMapId());
    }

    private void Refresh()
    {
        MAP_ID mapId = GlobalGameOptions.GetSelectedMapId();
        // The locked suffix depends on the stored difficulty as well as the map.
        levelSelectTitleText.Text = Constants.GetMapTitle(mapId) + (IsSelectedMapUnlocked() ? "" : " (Locked)");
        levelSelectModeText.Text = GlobalGameOptions.GetGameMode().ToString();
    }

    private void SelectMap(int step)
    {
        soundFXManager.PlayMenuButtonFX();
        int count = System.Enum.GetValues(typeof(MAP_ID)).Length;
        // Adding count keeps the dividend non-negative, since C#'s % keeps the sign of the left
        // operand. For example, with 5 maps and index 0, step -1 gives (0 - 1 + 5) % 5 = 4, the
        // last map. The cast treats MAP_ID as the values 0 to count-1.
        GlobalGameOptions.SetSelectedMapId((MAP_ID)(((int)GlobalGameOptions.GetSelectedMapId() + step + count) % count));
        Refresh();
    }

    void PreviousButtonDelegate(ref POINTER_INFO ptr)
    {
        // Only the release event acts; any other pointer event reaching this delegate does
        // nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            SelectMap(-1);
        }
    }

    void NextButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            SelectMap(1);
        }
    }

    void ModeButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            int count = System.Enum.GetValues(typeof(GAME_MODE)).Length;
            // The mode only steps forward, wrapping from the last value back to 0, so no count
            // needs adding here.
            GlobalGameOptions.SetGameMode((GAME_MODE)(((int)GlobalGameOptions.GetGameMode() + 1) % count));
            Refresh();
        }
    }

    void PlayButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            MAP_ID mapId = GlobalGameOptions.GetSelectedMapId();
            // A locked map loads nothing; the player only sees the status message.
            if (IsSelectedMapUnlocked())
            {
                Application.LoadLevel(Constants.GetMapFilename(mapId));
            }
            else
            {
                statusText.SetMessage(Constants.GetMapTitle(mapId) + " is locked.");
            }
        }
    }

    void BackButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            Show(false);
        }
    }
}
