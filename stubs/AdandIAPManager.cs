// Stand-in for the game's ads, in-app billing, analytics (Flurry) and native alert plugin (plain stand-in):
// every call only prints; PurchaseItem answers unpaid, so nothing is unlocked or credited.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdandIAPManager : MonoBehaviour
{
    public static AdandIAPManager manager;

    void Awake() => manager = this;

    public void AddFlurryLog(string eventName) => Debug.Log("Flurry: " + eventName);

    public void AddFlurryLogWithParameters(string eventName, Dictionary<string, string> parameters) =>
        Debug.Log("Flurry: " + eventName + " {" + string.Join(", ", (parameters ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value)) + "}");

    public void ShowEtceteraMessage(string title, string message, string button) =>
        Debug.Log("Alert: " + title + (string.IsNullOrEmpty(message) ? "" : " - " + message) + " [" + button + "]");

    public void CreateBannerAd() => Debug.Log("Ad: banner created");

    bool bannerShown;

    // The game toggles the banner every frame; only a change is printed.
    public void ToggleBannerAd(bool show)
    {
        if (show != bannerShown) Debug.Log("Ad: banner " + (show ? "shown" : "hidden"));
        bannerShown = show;
    }

    public void ShowInterstitialAd() => Debug.Log("Ad: interstitial");

    public void PurchaseItem(string productId) => Debug.Log("Purchase " + productId + ": unpaid (no billing)");
}
