// Stand-in for the game's ads wrapper: each banner change is printed.
using UnityEngine;

public static class Advertise
{
    public static void HideTopOfScreenBanner() { Debug.Log("[Advertise] top-of-screen banner hidden"); }
}
