// Stand-in for the EZ GUI widget library (not on any registry): buttons with an input delegate,
// sprite texts and panels brought in by a panel manager. A tap reaches a button's delegate as a
// RELEASE event while the button is shown and controlIsEnabled.
using UnityEngine;

public struct POINTER_INFO
{
    public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, DRAG, RELEASE_OFF }

    public INPUT_EVENT evt;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public class UIButton : MonoBehaviour
{
    private EZInputDelegate inputDelegate;
    public bool controlIsEnabled = true;
    public Color color = Color.white;

    public void SetInputDelegate(EZInputDelegate del) { inputDelegate = del; }

    public void SetColor(Color c) { color = c; }

    /// <summary>What a finger lifted off the button does; false when the button takes no input.</summary>
    public bool Tap()
    {
        if (!gameObject.activeInHierarchy || !controlIsEnabled || inputDelegate == null) return false;
        POINTER_INFO ptr = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.RELEASE };
        inputDelegate(ref ptr);
        return true;
    }
}

public class SpriteText : MonoBehaviour
{
    public string Text = string.Empty;
}

public class UIPanel : MonoBehaviour { }

public class UIPanelManager : MonoBehaviour
{
    public UIPanel CurrentPanel { get; private set; }

    /// <summary>Shows the panel and hides the one shown before.</summary>
    public void BringIn(UIPanel panel)
    {
        if (CurrentPanel && CurrentPanel != panel) CurrentPanel.gameObject.SetActive(false);
        CurrentPanel = panel;
        panel.gameObject.SetActive(true);
    }
}
