using System;

/// <summary>
/// Entry point of the ad system: holds the placement table reader and the networks, and shows an
/// interstitial at a place through the first of its networks that has an ad ready.
/// </summary>
public class AdsSystem_Manager {

    /// <summary>
    /// The interstitial places of Ads_Settings.ADS_SETTINGS.
    /// </summary>
    public enum EnumPlaceInterstitial { StartGame, Interstitial }

    private static AdsSystem_Manager instance;
    public static AdsSystem_Manager Instance {
        get {
            if (instance == null){ instance = new AdsSystem_Manager(); }
            return instance;
        }
    }

    public event Action OnNeedLoadNextScene;

    public AdsSystemParse    Parse    = new AdsSystemParse();
    public AdsSystemAppLovin AppLovin = new AdsSystemAppLovin();

    /// <summary>
    /// Ads_Settings.ADS_SETTINGS stays the placement table until a configuration is loaded.
    /// </summary>
    public void InitSystem(){
        AppLovin.InitAppLovin();
        Parse.ParseData(Ads_Settings.ADS_SETTINGS);
    }

    public void NeedLoadNextScene(){
        if (OnNeedLoadNextScene != null){ OnNeedLoadNextScene(); }
    }

    /// <summary>
    /// Networks this system doesn't have are skipped; false when none showed an ad.
    /// </summary>
    public bool ShowInterstitial(EnumPlaceInterstitial Place){
        string[] Networks;
        if (!Parse.Places.TryGetValue(Place.ToString().ToUpper(), out Networks)){ return false; }

        foreach (string Network in Networks){
            if (Network == "APPLOVIN" && AppLovin.ShowInterstitial()){ return true; }
        }
        return false;
    }
}
