/// <summary>
/// Holds mutable static ad configuration strings. These are a default mapping of placements to ad
/// networks, the URL of a remote ad config, the app name, and per-network token, secret and unit ID
/// values. Any code can overwrite them at runtime.
/// </summary>
public static class Ads_Settings
{
    public static string ADS_SETTINGS = "<DEFAULT=TOPBANNER_GAMEPLAY:ADMOB;STARTGAME:APPLOVIN,CHARTBOOST,STARTAPP;INTERSTITIAL:APPLOVIN,CHARTBOOST,STARTAPP;EXITGAME:APPLOVIN,CHARTBOOST,STARTAPP;>";
    public static string ADS_SETTINGS_URL = "http://ads-config.example/api/doomslots";

    public static string APPNAME = "DOOMSLOTS_QUEENOFHEARTS";

    public static string PLAYHAVEN_AppToken  = "YOUR_PLAYHAVEN_APP_TOKEN";
    public static string PLAYHAVEN_AppSecret = "YOUR_PLAYHAVEN_APP_SECRET";

    public static string ADMOB_BANNERS_ID       = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string ADMOB_INTERSTISIALS_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    public static string MOBFOX_ADS_ID = "YOUR_MOBFOX_ADS_ID";
}
