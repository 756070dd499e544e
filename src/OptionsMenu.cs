/*
 * Start binds the six buttons to their delegates. The music buttons save the setting and start or
 * stop MenuMusic right away. Both choose buttons go through ChooseControls, which saves the mode
 * and then either runs the one-shot callback given to ShowChooseControlsMenu or returns to the
 * options panel.
 */
using UnityEngine;
using System;

/// <summary>
/// The options panel (menu music, controls) and the choose-controls panel.
/// </summary>
public class OptionsMenu : MonoBehaviour
{
    public SoundFXManager soundFXManager;
    public UIPanelManager panelManager;
    public UIPanel mainMenuPanel;
    public MenuMusic menuMusic;

    public UIPanel optionsPanel;
    public UIButton optionsMusicOnButton;
    public UIButton optionsMusicOffButton;
    public UIButton optionsControlsButton;
    public UIButton optionsBackButton;

    public UIPanel chooseControlsPanel;
    public UIButton chooseStandardControlsButton;
    public UIButton chooseSimplifiedControlsButton;

    /// <summary>
    /// Runs at most once per chooser visit; null means a choice returns to the options panel.
    /// </summary>
    private Action onControlsChosen;

    void Start()
    {
        optionsMusicOnButton.SetInputDelegate(MusicOnButtonDelegate);
        optionsMusicOffButton.SetInputDelegate(MusicOffButtonDelegate);
        optionsControlsButton.SetInputDelegate(ControlsButtonDelegate);
        optionsBackButton.SetInputDelegate(BackButtonDelegate);
        chooseStandardControlsButton.SetInputDelegate(ChooseStandardControlsButtonDelegate);
        chooseSimplifiedControlsButton.SetInputDelegate(ChooseSimplifiedControlsButtonDelegate);
    }

    public void Show(bool show)
    {
        // Show(false) brings in the main menu panel, not an empty screen.
        panelManager.BringIn(show ? optionsPanel : mainMenuPanel);
    }

    /// <summary>
    /// done runs once a control scheme is chosen; without it the options panel comes back.
    /// </summary>
    public void ShowChooseControlsMenu(Action done)
    {
        onControlsChosen = done;
        panelManager.BringIn(chooseControlsPanel);
    }

    void MusicOnButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            GlobalGameOptions.SetMenuMusicState(MUSIC_OPTION.ON);
            menuMusic.Play();
        }
    }

    void MusicOffButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            GlobalGameOptions.SetMenuMusicState(MUSIC_OPTION.OFF);
            menuMusic.Stop();
        }
    }

    void ControlsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            soundFXManager.PlayMenuButtonFX();
            // Passes null, so picking a scheme brings the options panel back.
            ShowChooseControlsMenu(null);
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

    void ChooseStandardControlsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // No sound here, because ChooseControls plays it for both buttons.
            ChooseControls(PlayerControls.ControlMode.STANDARD);
        }
    }

    void ChooseSimplifiedControlsButtonDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            ChooseControls(PlayerControls.ControlMode.SIMPLIFIED);
        }
    }

    void ChooseControls(PlayerControls.ControlMode mode)
    {
        soundFXManager.PlayMenuButtonFX();
        GlobalGameOptions.SetControlMode(mode);
        if (onControlsChosen != null)
        {
            // The field is cleared before the callback runs. A callback that reopens the chooser
            // with a new callback therefore keeps that new one, and the old callback cannot run a
            // second time.
            Action done = onControlsChosen;
            onControlsChosen = null;
            done();
        }
        else
        {
            Show(true);
        }
    }
}
