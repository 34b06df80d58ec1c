using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BannerTests : SceneTest
{
    private const string StoreUrl = "market://details?id=com.example.othergame";

    /// <summary>A scene manager with its banner, set up; frame i of the strip has red i.</summary>
    private static AdsSceneManager MakeScene(bool playBack, int frames, string url)
    {
        AdsSceneManager ads = new GameObject("SceneManager").AddComponent<AdsSceneManager>();
        ads.CrossGameBanner = new GameObject("Banner").AddComponent<CrossGameBanner>();
        ads.CrossGameBanner.BannerImage = new GameObject("BannerImage").AddComponent<RawImage>();
        ads.CrossGameBanner.AnimationImage = new GameObject("AnimationImage").AddComponent<RawImage>();
        ads.CrossGame.BannerTexture = new Texture2D(300, 50);
        ads.CrossGame.BannerAnimTexture = new Texture2D(2 * frames, 1);
        Color[] pixels = new Color[2 * frames];
        // Integer division gives pixels 0 and 1 red 0, pixels 2 and 3 red 1, and so on. With 3
        // frames the 6-pixel strip reads 0,0,1,1,2,2 and FrameWidth is 6 / 3 = 2.
        for (int i = 0; i < pixels.Length; i++) { pixels[i] = new Color(i / 2, 0, 0); }
        ads.CrossGame.BannerAnimTexture.SetPixels(pixels);
        ads.CrossGame.ShowedStoreFileRec = new AdsStoreFileRec {
            NetUrl = url, AnimNeedPlayBack = playBack, TotalQtyFrames = frames, TimeShowedImage = 1, DeltaTimeBetweenAnim = 100
        };
        ads.InitSceneManager(false);
        return ads;
    }

    [Theory]
    [InlineData(true, 4, new[] { 0, 1, 2, 3, 2, 1, 0 })]
    [InlineData(false, 3, new[] { 0, 1, 2 })]
    public void AnimationShowsItsFramesInOrderThenPauses(bool playBack, int frames, int[] expected)
    {
        RawImage image = MakeScene(playBack, frames, StoreUrl).CrossGameBanner.AnimationImage;
        List<int> shown = new List<int>();
        // Frames are read only while the animation image is active. A DeltaTimeBetweenAnim of 100
        // s keeps a second run out of these 20 s, and with playback the run goes from 0 to 3 and
        // back to 0.
        for (int i = 0; i < 20; i++) {
            EngineLoop.Frame(1);
            if (image.gameObject.activeSelf) {
                Color[] frame = image.texture.GetPixels(0, 0, 2, 1);
                Assert.Equal(frame[0], frame[1]);
                shown.Add((int)frame[0].r);
            }
        }
        Assert.Equal(expected, shown);
    }

    [Fact]
    public void PressOpensStoreLinkAndCountsOnlyWhenThereIsOne()
    {
        AdsSceneManager ads = MakeScene(false, 1, StoreUrl);
        ads.CrossGameBanner.BannerPressed();
        Assert.Equal(StoreUrl, Application.OpenedURL);
        Assert.Equal(1, ads.CrossGame.QtyPressed);

        // OpenedURL is static and keeps the first press's link, so it is cleared before checking
        // that an empty link opens nothing and counts no press.
        Application.OpenedURL = null;
        AdsSceneManager noLink = MakeScene(false, 1, string.Empty);
        noLink.CrossGameBanner.BannerPressed();
        Assert.Null(Application.OpenedURL);
        Assert.Equal(0, noLink.CrossGame.QtyPressed);
    }

    [Fact]
    public void SceneManagerPinsBannerAndItsImage()
    {
        AdsSceneManager ads = MakeScene(false, 1, StoreUrl);
        // A second InitSceneManager applies the new anchor X. The 300 by 50 size is the banner
        // texture's, as SetNativeSize sets it in the stub.
        ads.BannerAnchorX = 1;
        ads.InitSceneManager(false);
        CrossGameBanner banner = ads.CrossGameBanner;
        Assert.Equal(new Vector2(1, 0), banner.BannerImage.rectTransform.anchorMin);
        Assert.Equal(new Vector2(1, 0), banner.RectTransform.pivot);
        Assert.Equal(new Vector2(300, 50), banner.BannerImage.rectTransform.sizeDelta);
    }
}
