using System;
using UnityEngine;

/// <summary>
/// The cross-promotion banner's data: the record, the banner picture and the animation strip, every
/// frame side by side, from which one frame at a time is copied into the frame texture.
/// </summary>
[Serializable]
public class AdsSystemCrossGame {
    public AdsStoreFileRec ShowedStoreFileRec;
    public Texture2D       BannerTexture;
    public Texture2D       BannerAnimTexture;
    public bool            IsPauseAnim;
    public int             QtyPressed;

    private Texture2D AnimFrameTexture;
    private Color[]   AnimFramePixels;

    public bool ExistAnimation {
        get { return BannerAnimTexture != null && ShowedStoreFileRec != null && ShowedStoreFileRec.TotalQtyFrames > 0; }
    }

    private int FrameWidth { get { return BannerAnimTexture.width / ShowedStoreFileRec.TotalQtyFrames; } }

    /// <summary>
    /// One frame in size, made once; null without an animation.
    /// </summary>
    public Texture2D GetAnimFrameTexture(){
        if (AnimFrameTexture == null && ExistAnimation){
            AnimFrameTexture = new Texture2D(FrameWidth, BannerAnimTexture.height);
        }
        return AnimFrameTexture;
    }

    public void ShowAnimationFrame(int FrameIndex){
        AnimFramePixels = BannerAnimTexture.GetPixels(FrameIndex * FrameWidth, 0, FrameWidth, BannerAnimTexture.height);
    }

    public void SetExportAnimFrameTexture(){
        Texture2D frame = GetAnimFrameTexture();
        frame.SetPixels(AnimFramePixels);
        frame.Apply();
    }

    public void WasPressed(){ QtyPressed++; }
}
