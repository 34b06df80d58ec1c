using UnityEngine;

/// <summary>
/// The AppLovin network: makes the object that receives the plugin's events and keeps whether an
/// interstitial is ready.
/// </summary>
public class AdsSystemAppLovin {

    public AppLovinController Controller;
    public bool IsInterstitialReady;

    public void InitAppLovin(){
        GameObject obj = new GameObject("AppLovinController");
        Controller = obj.AddComponent<AppLovinController>();
        Controller.LinkAdsSystem(this);
        AppLovin.SetUnityAdListener(obj.name);
        AppLovin.PreloadInterstitial();
    }

    public void AppLovinLoaded(){ IsInterstitialReady = true; }

    public void AppLovinFailed(){ IsInterstitialReady = false; }

    public void AppLovinDismissed(){ AppLovin.PreloadInterstitial(); }

    /// <summary>
    /// False when no ad is ready.
    /// </summary>
    public bool ShowInterstitial(){
        if (!IsInterstitialReady){ return false; }
        IsInterstitialReady = false;
        AppLovin.ShowInterstitial();
        return true;
    }
}
