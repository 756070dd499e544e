/*
 * Maps each named game moment to a fixed title and passes it through one private ShowPopupTitle to
 * a single TimedFadeText. The random compliment picks among the five compliment titles. Other code
 * reaches the component through the static instance set in Awake.
 */
using UnityEngine;

/// <summary>
/// Pops up the big titles shown during a run.
/// </summary>
public class Announcer : MonoBehaviour
{
    /// <summary>
    /// Holds whichever Announcer ran Awake last; nothing here ever clears it.
    /// </summary>
    public static Announcer instance;

    public TimedFadeText popupTitleText;

    private static readonly string[] compliments = { "Awesome", "Incredible", "Nice Combo", "Rad", "Wow" };

    void Awake()
    {
        instance = this;
    }

    private void ShowPopupTitle(string title)
    {
        popupTitleText.SetMessage(title);
    }

    public void ShowPopupTitleForAllObjectivesComplete() { ShowPopupTitle("All Objectives Complete"); }
    public void ShowPopupTitleForMainObjectivesComplete() { ShowPopupTitle("Main Objectives Complete"); }
    public void ShowPopupTitleForChallengeComplete() { ShowPopupTitle("Challenge Complete"); }
    public void ShowPopupTitleForChallengeFailed() { ShowPopupTitle("Challenge Failed"); }
    public void ShowPopupTitleForEndOfRun() { ShowPopupTitle("End Of Run"); }
    public void ShowPopupTitleForGameOver() { ShowPopupTitle("Game Over"); }
    public void ShowPopupTitleForGo() { ShowPopupTitle("Go"); }
    public void ShowPopupTitleForTimeUp() { ShowPopupTitle("Time Up"); }
    public void ShowPopupTitleForAwesome() { ShowPopupTitle("Awesome"); }
    public void ShowPopupTitleForIncredible() { ShowPopupTitle("Incredible"); }
    public void ShowPopupTitleForNiceCombo() { ShowPopupTitle("Nice Combo"); }
    public void ShowPopupTitleForRad() { ShowPopupTitle("Rad"); }
    public void ShowPopupTitleForWow() { ShowPopupTitle("Wow"); }

    public void ShowPopupTitleForRandomCompliment()
    {
        // Unity's integer Random.Range excludes the upper bound, so the index runs from 0 to 4 and
        // each of the five compliments can be picked.
        ShowPopupTitle(compliments[Random.Range(0, compliments.Length)]);
    }
}
