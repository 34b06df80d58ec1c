using System;

/// <summary>
/// A cross-promoted game's record: its store link, where its animation sits and the animation's
/// timings, in seconds.
/// </summary>
[Serializable]
public class AdsStoreFileRec {
    public string NetUrl = string.Empty;
    public float  AnimPosX;
    public float  AnimPosY;
    public bool   AnimNeedPlayBack;
    public int    TotalQtyFrames;
    public int    FadesAllFrame;
    public float  DelayTimeBeforeAnim;
    public float  DurationFadeBeforeShow;
    public float  TimeShowedImage;
    public float  DurationFadeAfterShow;
    public float  DeltaTimeBetweenAnim;
}
