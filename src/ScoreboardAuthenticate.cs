using UnityEngine;

/// <summary>
/// Signs in to and out of Google Play Games; the outcome arrives through GPGManager's events.
/// </summary>
public class ScoreboardAuthenticate : MonoBehaviour
{
    public void Authenticate()
    {
        PlayGameServices.authenticate();
    }

    public void Signout()
    {
        PlayGameServices.signOut();
    }
}
