/*
 * Main menu controller. Awake reads the stored isContinueAllow flag, and Start then enables or
 * disables the Continue button from it. Continue loads the gameplay scene with stored progress
 * untouched. New Game first resets the stored first-run flag, credits and continue flag, then
 * loads the same scene. Both buttons play the click sound unless muted.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class MainMenu : MonoBehaviour
{
    public bool isSoundMute;
    public bool isContinueAllow;
    public Button ContinueGameButton;  
    public AudioClip SoundButtonClick;
    public RawImage NewGameRawImage;
    public RawImage NewGameRawImageTest;

    void Awake()
    {
        // Awake always clears the mute flag, overriding any value set in the Inspector.
        isSoundMute = false;
        isContinueAllow = ObscuredPrefs.GetBool("isContinueAllow");
    }

    // Use this for initialization
    void Start()
    {
		SetStatusContinueGameButton ();
    }

    public void ContinueButtonPressed()
    {
        PlaySoundsButtonClick();
        Application.LoadLevel("GamePlayScene");
    }

    public void NewGameButtonPressed()
    {
        // The prefs are saved before the scene load, so the gameplay scene reads the reset values:
        // 1000 credits and continuing disabled.
        ObscuredPrefs.SetBool("notfirstrun", false);
        ObscuredPrefs.SetInt("Credits", 1000);
        ObscuredPrefs.SetBool("isContinueAllow", false);
        ObscuredPrefs.Save();
        PlaySoundsButtonClick();
        Application.LoadLevel("GamePlayScene");
    }

    private void PlaySoundsButtonClick()
    {
        if (isSoundMute)
        {
            return;
        }
        if (SoundButtonClick != null)
        {
            AudioSource.PlayClipAtPoint(SoundButtonClick, transform.position);
        }
    }

    private void SetStatusContinueGameButton()
    {
        if (ContinueGameButton == null)
        {
            return;
        }

        ContinueGameButton.interactable = isContinueAllow;
    }
}
