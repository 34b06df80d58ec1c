// The engine's part of a start: builds the objects that the first scene and the main menu scene
// hold, then runs frames for a few seconds of game time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

// The ad configuration server's replacement, a file beside this program.
Ads_Settings.ADS_SETTINGS_URL = new Uri(Path.Combine(AppContext.BaseDirectory, "ads-settings.txt")).AbsoluteUri;

// First scene.
new GameObject("FirstScene").AddComponent<FirstSceneScript>();
new GameObject("GameSparks").AddComponent<GameSparksController>();

// Main menu scene; blank placeholder textures stand for the art.
MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
menu.ContinueGameButton = new GameObject("ContinueButton").AddComponent<Button>();

GameObject sceneManager = new GameObject("SceneManager") { tag = "SceneManager" };
AdsSceneManager ads = sceneManager.AddComponent<AdsSceneManager>();
CrossGameBanner banner = new GameObject("CrossGameBanner").AddComponent<CrossGameBanner>();
banner.BannerImage = new GameObject("BannerImage").AddComponent<RawImage>();
banner.AnimationImage = new GameObject("AnimationImage").AddComponent<RawImage>();
ads.CrossGameBanner = banner;
ads.CrossGame.BannerTexture = new Texture2D(320, 100);
ads.CrossGame.BannerAnimTexture = new Texture2D(4 * 64, 64);
ads.CrossGame.ShowedStoreFileRec = new AdsStoreFileRec {
    NetUrl = "market://details?id=com.example.othergame", AnimPosX = 120, AnimPosY = 18,
    AnimNeedPlayBack = true, TotalQtyFrames = 4, DelayTimeBeforeAnim = 0.5f, DurationFadeBeforeShow = 0.2f,
    TimeShowedImage = 0.1f, DurationFadeAfterShow = 0.2f, DeltaTimeBetweenAnim = 1
};

for (int frame = 0; frame < 5 * 30; frame++) {
    EngineLoop.Frame(1f / 30);
}

Debug.Log("Continue button interactable: " + menu.ContinueGameButton.interactable);
Debug.Log("Banner set up by the SceneManager: " + banner.GetBannerWidth() + "x" + banner.GetBannerHeight()
    + ", store link " + banner.BannerAdsFileRec.ShowedStoreFileRec.NetUrl);
