/*
 * Optionally asks the ad system singleton for an interstitial, then, if a banner is linked, hands
 * it the cross-game data, banner picture and one-frame texture, and anchors it.
 */
using UnityEngine;

/// <summary>
/// Sits on the object tagged SceneManager and sets up the scene's cross-promotion banner.
/// </summary>
public class AdsSceneManager : MonoBehaviour {

    public CrossGameBanner    CrossGameBanner;
    public AdsSystemCrossGame CrossGame = new AdsSystemCrossGame();
    public float              BannerAnchorX;
    public float              BannerAnchorY;

    public void InitSceneManager(bool IsNeedShowInterstitial){
        if (IsNeedShowInterstitial){
            AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.Interstitial);
        }
        if (CrossGameBanner != null){
            // GetAnimFrameTexture gives null when the record or animation strip is missing or the
            // frame count is zero.
            CrossGameBanner.SetBannerPic(CrossGame, CrossGame.BannerTexture, CrossGame.GetAnimFrameTexture());
            CrossGameBanner.SetAnchor(BannerAnchorX, BannerAnchorY);
        }
    }
}
