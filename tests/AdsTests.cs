using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : SceneTest
{
    [Fact]
    public void StartLoadsMenuThenAfterTwoSecondsReadsSettingsShowsInterstitialAndSetsUpBanner()
    {
        ServeAdsSettings("<DEFAULT=STARTGAME:APPLOVIN;>");
        new GameObject("FirstScene").AddComponent<FirstSceneScript>();
        new GameObject("GameSparks").AddComponent<GameSparksController>();
        AdsSceneManager ads = new GameObject("SceneManager") { tag = "SceneManager" }.AddComponent<AdsSceneManager>();
        ads.CrossGameBanner = new GameObject("Banner").AddComponent<CrossGameBanner>();
        ads.CrossGameBanner.BannerImage = new GameObject("BannerImage").AddComponent<RawImage>();
        ads.CrossGame.BannerTexture = new Texture2D(320, 100);

        // Four half-second frames bring game time to 2.0 s, and the settings are still unread. The
        // fifth frame, at 2.5 s, is the first that reads them, shows an interstitial and hands the
        // banner the manager's CrossGame object itself.
        EngineLoop.Frame(0.5f);
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
        RunFrames(3, 0.5f);
        Assert.Null(ads.CrossGameBanner.BannerAdsFileRec);
        Assert.DoesNotContain("Ads settings read", Log.ToString());

        EngineLoop.Frame(0.5f);
        Assert.Contains("Ads settings read", Log.ToString());
        Assert.Contains("AppLovin: interstitial shown", Log.ToString());
        Assert.Same(ads.CrossGame, ads.CrossGameBanner.BannerAdsFileRec);
    }

    [Fact]
    public void AppNameBlockWinsOverDefault()
    {
        // The APPNAME block's entries STARTGAME:STARTAPP,APPLOVIN and EXITGAME:APPLOVIN give two
        // places, and DEFAULT's CHARTBOOST is not used.
        ServeAdsSettings("<DEFAULT=STARTGAME:CHARTBOOST;><" + Ads_Settings.APPNAME + "=STARTGAME:STARTAPP,APPLOVIN;EXITGAME:APPLOVIN;>");
        AdsSystemParse parse = new AdsSystemParse();
        parse.InitParseData(false);
        Assert.Equal(new[] { "STARTAPP", "APPLOVIN" }, parse.Places["STARTGAME"]);
        Assert.Equal(2, parse.Places.Count);
    }

    [Fact]
    public void FailedDownloadAndTextWithoutKnownBlockKeepTheTable()
    {
        AdsSystem_Manager.Instance.InitSystem();
        AdsSystemParse parse = AdsSystem_Manager.Instance.Parse;

        // A file URL that doesn't exist makes the download throw. The error is logged and the four
        // places InitSystem read from Ads_Settings.ADS_SETTINGS stay.
        Ads_Settings.ADS_SETTINGS_URL = new System.Uri(Path.Combine(Path.GetTempPath(), "no-such-ads-settings.txt")).AbsoluteUri;
        parse.InitParseData(false);
        Assert.Contains("Ads settings not loaded", Log.ToString());
        Assert.Equal(new[] { "APPLOVIN", "CHARTBOOST", "STARTAPP" }, parse.Places["STARTGAME"]);

        // OTHERGAME is neither APPNAME nor DEFAULT, so ParseData returns before clearing the
        // table.
        ServeAdsSettings("<OTHERGAME=STARTGAME:CHARTBOOST;>");
        parse.InitParseData(false);
        Assert.Equal(new[] { "APPLOVIN", "CHARTBOOST", "STARTAPP" }, parse.Places["STARTGAME"]);
        Assert.Equal(4, parse.Places.Count);
    }

    [Fact]
    public void InterstitialShowsThroughFirstReadyNetworkAndNotAfterFailedLoad()
    {
        AdsSystem_Manager manager = AdsSystem_Manager.Instance;
        manager.InitSystem();
        // CHARTBOOST is skipped, as the manager handles only APPLOVIN. STARTGAME is not in this
        // table, so that call fails before any network is tried.
        manager.Parse.ParseData("<DEFAULT=INTERSTITIAL:CHARTBOOST,APPLOVIN;EXITGAME:CHARTBOOST;>");
        Assert.True(manager.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.Interstitial));
        Assert.False(manager.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.StartGame));

        // The event sent by hand stands for a failed load; the log still holds only the one
        // interstitial shown.
        GameObject.Find("AppLovinController").SendMessage("onAppLovinEventReceived", "LOADINTERFAILED");
        Assert.False(manager.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.Interstitial));
        Assert.Single(Regex.Matches(Log.ToString(), "AppLovin: interstitial shown"));
    }
}
