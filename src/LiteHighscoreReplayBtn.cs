/*
 * Keeps a replay button in step with saved data. In the full version the button's object hides
 * itself. Otherwise it stays visible and is enabled in white only when a timed-mode ghost run
 * exists for the current difficulty and map; if not, it is greyed out and disabled.
 */
using UnityEngine;

public class LiteHighscoreReplayBtn : MonoBehaviour
{
    private UIButton uibutton;
    private Color disabledColor = new Color(.5f, .5f, .5f, .5f);

    private void Awake()
    {
        // Cached in Awake because Awake runs before OnEnable and Start, and both of those call
        // UpdateButtonState, which reads this field.
        uibutton = GetComponent<UIButton>();
    }

    private void Start()
    {
        UpdateButtonState();
    }

    private void OnEnable()
    {
        UpdateButtonState();
    }

    private void UpdateButtonState()
    {
        if (GlobalGameOptions.IsFullVersion())
        {
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            gameObject.SetActiveRecursively(true);

            // has an existing ghost run for a normal timed?
            if (GhostRun.HasExistingGhostRunForLevel(GAME_MODE.TIMED, GlobalGameOptions.GetGameDifficulty(), 
                GlobalGameOptions.GetSelectedMapId(), -1))
            {
                uibutton.controlIsEnabled = true;
                uibutton.SetColor(Color.white);
            }
            else
            {
                uibutton.controlIsEnabled = false;
                uibutton.SetColor(disabledColor);
            }
        }
    }
}
