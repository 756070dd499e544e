using UnityEngine;

public class RateThisApp : MonoBehaviour
{
    /// <summary>
    /// Opens the game's store page. source names the button that asked.
    /// </summary>
    public void RateApp(string source)
    {
        Application.OpenURL(Constants.GetRateAppStoreURL());
    }
}
