using UnityEngine;

/// <summary>
/// A text that shows a message for a few seconds, then clears.
/// </summary>
public class TimedFadeText : SpriteText
{
    public float displaySeconds = 3f;

    public void SetMessage(string message)
    {
        Text = message;
        CancelInvoke("ClearMessage");
        Invoke("ClearMessage", displaySeconds);
    }

    void ClearMessage()
    {
        Text = string.Empty;
    }
}
