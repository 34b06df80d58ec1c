/*
 * Displays a cross-promotion banner with an optional frame animation overlaid on it, and opens the
 * banner's link when pressed. SetBannerPic binds an AdsSystemCrossGame record and resets all
 * playback state. After that, Update accumulates frame time. Whenever the current step's limit is
 * reached, SetNextAnimationStep moves a state machine through delay, fade-in, shown, fade-out and
 * pause steps. Timings, frame count and ping-pong mode are read from the record's
 * ShowedStoreFileRec on every transition.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CrossGameBanner : MonoBehaviour {

    /// <summary>
    /// None exists only right after SetBannerPic; DeltaTimeBetweenAnim leads into a new cycle
    /// exactly as DelayTimeBeforeAnim does.
    /// </summary>
    public enum EnumAnimationState { None=0, DelayTimeBeforeAnim, DurationFadeBeforeShow, DurationShowedImage, DurationFadeAfterShow, DeltaTimeBetweenAnim}

    public EnumAnimationState AnimationState;
    public RawImage BannerImage;
    public RawImage AnimationImage;

    /// <summary>
    /// Each Set* step method resets this to 0, so time past the limit on the triggering frame is
    /// dropped.
    /// </summary>
    private float        AnimationTimer;
    /// <summary>
    /// This is 0 right after SetBannerPic, so the first Update with an animation moves from None
    /// into the delay step at once.
    /// </summary>
    private float        LimitAnimationTimer;
    private int          AnimationFrameIndex;
    public  AdsSystemCrossGame BannerAdsFileRec;
    public  RectTransform      RectTransform;
    private bool         IsPlayingBackAnim;

    // Use this for initialization
    void Start () {
    }
    void OnDestroy(){
        StopAllCoroutines();            
        // Kills only this banner's tweens; other objects' tweens keep running.
        DOTween.Kill(transform);
    }

    // Update is called once per frame
    void Update () {
        if (BannerAdsFileRec==null){ return; }

        // Proccess Animation
        if (BannerAdsFileRec.ExistAnimation){
            // While paused the timer is held, so the current step resumes with its elapsed time
            // kept.
            if (!BannerAdsFileRec.IsPauseAnim){
                AnimationTimer += Time.deltaTime;
                if (AnimationTimer>=LimitAnimationTimer){
                    SetNextAnimationStep();
                }
            }
        }
    }

    /// <summary>
    /// Rebinding restarts the cycle from its initial delay, because every counter is reset and the
    /// state returns to None.
    /// </summary>
    public void SetBannerPic(AdsSystemCrossGame AdsFileRec, Texture2D BannerTexture, Texture2D AnimFrameTexture){
        AnimationTimer      = 0;
        LimitAnimationTimer = 0; 
        AnimationFrameIndex = 0;
        IsPlayingBackAnim   = false;
        AnimationState      = EnumAnimationState.None;
        BannerAdsFileRec    = AdsFileRec;

        if (BannerImage!=null){
            BannerImage.texture = BannerTexture;
            BannerImage.texture.wrapMode = TextureWrapMode.Clamp;
            // SetNativeSize sizes the rect to the texture's pixels, which GetBannerWidth and
            // GetBannerHeight then match.
            BannerImage.SetNativeSize();            

            if (RectTransform==null){
                RectTransform = GetComponent<RectTransform>();
            }
        }
        if (AnimationImage != null){
            // The overlay is shown only when a frame texture is passed and the record also has its
            // own animation texture.
            if (AnimFrameTexture!=null && BannerAdsFileRec.BannerAnimTexture!=null){
                AnimationFrameIndex = 0;
                AnimationImage.texture = AnimFrameTexture;
                AnimationImage.texture.wrapMode = TextureWrapMode.Clamp;
                AnimationImage.SetNativeSize();
                AnimationImage.rectTransform.anchoredPosition = new Vector3(BannerAdsFileRec.ShowedStoreFileRec.AnimPosX,
                                                                            BannerAdsFileRec.ShowedStoreFileRec.AnimPosY);
                AnimationImage.gameObject.SetActive(true);
            } else {
                AnimationImage.gameObject.SetActive(false);
            }
        }
        
        // The overlay starts hidden; the first shown or fade-in step turns it on after the start
        // delay.
        SetActiveAnimation(false);
    }

    /// <summary>
    /// Uses one normalized point as anchor and pivot for both rects, so (1,0) pins the banner by
    /// its bottom-right corner.
    /// </summary>
    public void SetAnchor(float AnchorX, float AnchorY){
        BannerImage.rectTransform.anchorMin = new Vector2(AnchorX, AnchorY);
        BannerImage.rectTransform.anchorMax = new Vector2(AnchorX, AnchorY);
        BannerImage.rectTransform.pivot     = new Vector2(AnchorX, AnchorY);

        if (RectTransform!=null){
            RectTransform.anchorMin = new Vector2(AnchorX, AnchorY);
            RectTransform.anchorMax = new Vector2(AnchorX, AnchorY);
            RectTransform.pivot     = new Vector2(AnchorX, AnchorY);
        }
    }
    
    public float GetBannerWidth() { return BannerImage.texture.width; }
    public float GetBannerHeight() { return BannerImage.texture.height; }

    public void BannerPressed(){
        if (BannerAdsFileRec!=null && BannerAdsFileRec.ShowedStoreFileRec!=null 
            && BannerAdsFileRec.ShowedStoreFileRec.NetUrl!=string.Empty){
            BannerAdsFileRec.WasPressed();
            Application.OpenURL(BannerAdsFileRec.ShowedStoreFileRec.NetUrl);
        }
    }

    /// <summary>
    /// Shows the frame at AnimationFrameIndex, then advances the index. In ping-pong mode with 3
    /// frames the shown sequence is 0, 1, 2, 1, 0. After frame 2 the index reaches 3, so the back
    /// flag is set and the index drops by 2 to 1. It then counts down to -1.
    /// </summary>
    private void ShowNextAnimFrame(){
        BannerAdsFileRec.ShowAnimationFrame(AnimationFrameIndex);

        if (BannerAdsFileRec.ShowedStoreFileRec.AnimNeedPlayBack){
            if (!IsPlayingBackAnim){
                AnimationFrameIndex++;
                if (AnimationFrameIndex>=BannerAdsFileRec.ShowedStoreFileRec.TotalQtyFrames){
                    IsPlayingBackAnim = true;
                    AnimationFrameIndex -= 2;
                }
            } else {
                AnimationFrameIndex--;
            }
        } else {
            AnimationFrameIndex++;
        }

        BannerAdsFileRec.SetExportAnimFrameTexture();
    }
    /// <summary>
    /// Runs after ShowNextAnimFrame has advanced the index, so it turns true once the final frame
    /// is already on screen. That means the index equals TotalQtyFrames going forward, or is -1
    /// after the backward pass.
    /// </summary>
    private bool IsLastAnimImage(){
        bool Result = false;
        if (!BannerAdsFileRec.ShowedStoreFileRec.AnimNeedPlayBack){
            if (AnimationFrameIndex>=BannerAdsFileRec.ShowedStoreFileRec.TotalQtyFrames){Result= true;}
        }else {
            if (AnimationFrameIndex<0 && IsPlayingBackAnim){Result= true;}
        }

        return Result;
    }
    private void SetActiveAnimation(bool AnimActive){
        if (AnimationImage != null){
            if (AnimationImage.gameObject.activeSelf!=AnimActive){
                AnimationImage.gameObject.SetActive(AnimActive);
            }
        }
    }
    /// <summary>
    /// CrossFadeAlpha moves the rendered alpha to ToValue over Duration seconds of scaled time; a 0
    /// duration sets it at once.
    /// </summary>
    private void AnimationFade(float Duration, float ToValue){
        if (AnimationImage != null){
            RawImage anim = AnimationImage.GetComponent<RawImage>();
            if (anim!=null){
                anim.CrossFadeAlpha(ToValue,Duration,false);
            }
        }
    }

    private void SetNextAnimationStep(){
        // With no store record the state stays put and, since the timer is not reset, this retries
        // every frame.
        if (BannerAdsFileRec.ShowedStoreFileRec==null){ return; }

        switch (AnimationState)
        {
            case EnumAnimationState.None:
                SetDelayTimeBeforeAnim();
                break;
            case EnumAnimationState.DelayTimeBeforeAnim:
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow!=0){
                    SetDurationFadeBeforeShow(true, false);
                } else {
                    SetDurationShowedImage(true, true);
                }
                break;
            case EnumAnimationState.DeltaTimeBetweenAnim:
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow!=0){
                    SetDurationFadeBeforeShow(true, false);
                } else {
                    SetDurationShowedImage(true, true);
                }
                break;
            case EnumAnimationState.DurationFadeBeforeShow:
                SetDurationShowedImage(false, false);
                break;
            case EnumAnimationState.DurationShowedImage:
                // When FadesAllFrame is 1, the overlay fades out and back in between every frame.
                // Otherwise frames switch directly and only the last one may fade out.
                if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow!=0 && BannerAdsFileRec.ShowedStoreFileRec.FadesAllFrame==1){
                    SetDurationFadeAfterShow();
                } else {
                    if (IsLastAnimImage()){
                        if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow!=0){
                            SetDurationFadeAfterShow();
                        } else {
                            SetDeltaTimeBetweenAnim();
                        }
                    } else {
                        SetDurationShowedImage(false, true);
                    }
                }
                break;
            case EnumAnimationState.DurationFadeAfterShow:
                if (IsLastAnimImage()){
                    SetDeltaTimeBetweenAnim();
                } else {
                    if (BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow!=0){
                        SetDurationFadeBeforeShow(false, true);
                    } else {
                        SetDurationShowedImage(false, true);
                    }
                }
                break;
            default:
                break;
        }
    }
    
    private void SetDelayTimeBeforeAnim(){
        AnimationTimer      = 0;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DelayTimeBeforeAnim;
        AnimationState      = EnumAnimationState.DelayTimeBeforeAnim;
    }
    /// <summary>
    /// With IsFirst set, playback restarts at frame 0, which is shown at alpha 0 and then faded in.
    /// With NeedChangeImage set, the next frame is shown and faded in instead.
    /// </summary>
    private void SetDurationFadeBeforeShow(bool IsFirst, bool NeedChangeImage){
        if (IsFirst){
            AnimationFrameIndex = 0;
            IsPlayingBackAnim   = false;
            ShowNextAnimFrame();
            SetActiveAnimation(true);
            AnimationFade(0,0);            
        }
        if (NeedChangeImage){ 
            ShowNextAnimFrame();
        }
        AnimationFade(BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow,1);

        AnimationTimer      = 0;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DurationFadeBeforeShow;
        AnimationState      = EnumAnimationState.DurationFadeBeforeShow;     
    }
    private void SetDurationFadeAfterShow(){
        AnimationFade(BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow,0);        
        AnimationTimer      = 0;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DurationFadeAfterShow;
        AnimationState      = EnumAnimationState.DurationFadeAfterShow; 
    }
    /// <summary>
    /// When entered from the fade-in step both flags are false, because the frame is already on
    /// screen.
    /// </summary>
    private void SetDurationShowedImage(bool IsFirst, bool NeedChangeImage){
        if (IsFirst){
            AnimationFrameIndex = 0;
            IsPlayingBackAnim   = false;
            SetActiveAnimation(true);
        }
        if (NeedChangeImage){            
            ShowNextAnimFrame();
        }
        AnimationTimer      = 0;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.TimeShowedImage;
        AnimationState      = EnumAnimationState.DurationShowedImage;  
    }
    private void SetDeltaTimeBetweenAnim(){
        AnimationTimer      = 0;
        LimitAnimationTimer = BannerAdsFileRec.ShowedStoreFileRec.DeltaTimeBetweenAnim;
        AnimationState      = EnumAnimationState.DeltaTimeBetweenAnim;       
        SetActiveAnimation(false);     
    }
}
