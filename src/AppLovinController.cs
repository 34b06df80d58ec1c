using UnityEngine;

/// <summary>
/// Receives AppLovin plugin event strings and forwards interstitial loaded, hidden and failed
/// events to the linked AdsSystemAppLovin.
/// </summary>
public class AppLovinController : MonoBehaviour {

    public AdsSystemAppLovin AdsAppLovin;

    /// <summary>
    /// Until this is called, events are received but dropped because every forward checks for null.
    /// </summary>
    public void LinkAdsSystem(AdsSystemAppLovin AdsSystem){ AdsAppLovin = AdsSystem; }

    // Called when some event of interest occurs in the native plugin,
    // Examples of events include ads being loaded, displayed and dismissed.
    void onAppLovinEventReceived(string ev) {
        // Substring checks, so event names containing these markers also match; the failure case
        // alone needs an exact match.
        if (ev.Contains("DISPLAYEDINTER")) {
        } else if (ev.Contains("HIDDENINTER")) {
            // An ad was hidden, either by the user closing it or your code calling AppLovin.HideInterstitial.
            if (AdsAppLovin != null) { AdsAppLovin.AppLovinDismissed(); }
        } else if (ev.Contains("LOADEDINTER")) {
            // An ad was successfully loaded in the background.
            if (AdsAppLovin != null) { AdsAppLovin.AppLovinLoaded(); }
        } else if (string.Equals(ev, "LOADINTERFAILED")) {
            // An ad request failed to load.
            if (AdsAppLovin != null) { AdsAppLovin.AppLovinFailed(); }
        }
    }
}
