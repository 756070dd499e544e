// Stand-in for the game's analytics wrapper over Flurry: each event the menu reports is printed.
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Flurry
{
    private static void Log([CallerMemberName] string eventName = "") { Debug.Log("[Flurry] " + eventName); }

    public static void OnMainMenuBuyNow() { Log(); }
    public static void OnViewWebsite() { Log(); }
    public static void OnViewFacebook() { Log(); }
    public static void OnViewTwitter() { Log(); }
    public static void OnViewCredits() { Log(); }
    public static void OnResetData() { Log(); }
    public static void OnShopRequestBuyIAP() { Log(); }
    public static void OnShopRequestRestorePurchases() { Log(); }
    public static void OnShopBillingUnsupported() { Log(); }
    public static void OnMainMenuFacebook() { Log(); }
    public static void OnMainMenuTwitter() { Log(); }
}
