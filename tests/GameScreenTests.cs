using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameScreenTests : SceneTest
{
    private static MainMenu MakeMainMenu()
    {
        MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
        menu.ContinueGameButton = new GameObject("ContinueButton").AddComponent<Button>();
        menu.SoundButtonClick = new AudioClip { name = "click" };
        EngineLoop.Frame(0.1f);
        return menu;
    }

    [Fact]
    public void MainMenuContinueFollowsSavedPrefsAndNewGameResetsThem()
    {
        // The value is set before MakeMainMenu's frame, so the new menu finds continuing allowed.
        ObscuredPrefs.SetBool("isContinueAllow", true);
        MainMenu menu = MakeMainMenu();
        Assert.True(menu.ContinueGameButton.interactable);
        menu.ContinueButtonPressed();
        Assert.Equal("GamePlayScene", Application.loadedLevelName);

        // loadedLevelName is static; clearing it shows that New Game loads the level again.
        Application.loadedLevelName = null;
        menu.isSoundMute = true;
        menu.NewGameButtonPressed();
        Assert.Equal("GamePlayScene", Application.loadedLevelName);
        // Only one click is logged over both presses, the second of which is made after mute is
        // set.
        Assert.Single(Regex.Matches(Log.ToString(), "Play click"));
        // NewGameButtonPressed has saved through ObscuredPrefs, whose stub writes one key, tab and
        // value line per entry to this file.
        string saved = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ObscuredPrefs.txt"));
        Assert.Contains("notfirstrun\t0", saved);
        Assert.Contains("Credits\t1000", saved);
        Assert.Contains("isContinueAllow\t0", saved);
        // A new menu reads the reset isContinueAllow and disables Continue.
        Assert.False(MakeMainMenu().ContinueGameButton.interactable);
    }

    [Fact]
    public void PaytableButtonsWrapAtTheEndsAndCloseHidesMiniGame()
    {
        SlotManagerScript slot = new GameObject("SlotManager") { tag = "SlotManager" }.AddComponent<SlotManagerScript>();
        slot.PayInfoPages = new[] { new GameObject("Page0"), new GameObject("Page1"), new GameObject("Page2") };
        slot.CurrentMiniGame = new GameObject("MiniGame");
        GameObject buttons = new GameObject("Buttons");

        // Prev from page 0 gives (0 + 3 - 1) % 3 = 2, and Next from page 2 gives (2 + 1) % 3 = 0,
        // so the paytable wraps at both ends.
        buttons.AddComponent<ButtonPrevInfoScript>().ButtonPressed();
        Assert.Equal(new[] { false, false, true }, slot.PayInfoPages.Select(p => p.activeSelf));
        buttons.AddComponent<ButtonNextInfoScript>().ButtonPressed();
        Assert.Equal(new[] { true, false, false }, slot.PayInfoPages.Select(p => p.activeSelf));
        buttons.AddComponent<ButtonCloseMiniGameScript>().ButtonPressed();
        Assert.False(slot.CurrentMiniGame.activeSelf);
    }

    [Fact]
    public void ButtonsWithoutSlotManagerOnlyLog()
    {
        GameObject buttons = new GameObject("Buttons");
        buttons.AddComponent<ButtonNextInfoScript>().ButtonPressed();
        buttons.AddComponent<ButtonPrevInfoScript>().ButtonPressed();
        buttons.AddComponent<ButtonCloseMiniGameScript>().ButtonPressed();
        // With no object tagged SlotManager, each of the three buttons logs the message once.
        Assert.Equal(3, Regex.Matches(Log.ToString(), "Slot manager not found by tag 'SlotManager'!!!").Count);
    }

    [Fact]
    public void FreeGameMessagesDrawOnTopAndShowTheirTexts()
    {
        MenuFreeGameScript menu = new GameObject("FreeGames").AddComponent<MenuFreeGameScript>();
        GameObject[] lines = new GameObject[3];
        for (int i = 0; i < 3; i++) {
            lines[i] = new GameObject("TextLine" + (i + 1));
            lines[i].AddComponent<MeshRenderer>();
            lines[i].AddComponent<TextMesh>();
        }
        menu.TextLine1 = lines[0];
        menu.TextLine2 = lines[1];
        menu.TextLine3 = lines[2];
        EngineLoop.Frame(0.1f);
        // By the end of the first frame, each line's MeshRenderer has been put at sorting order
        // 21.
        Assert.All(lines, l => Assert.Equal(21, l.GetComponent<MeshRenderer>().sortingOrder));

        menu.SetTextStartGame(10);
        // A start message uses only the middle line, while the end message fills all three.
        Assert.Equal(new[] { "", "10 FREE GAMES", "" }, lines.Select(l => l.GetComponent<TextMesh>().text));
        menu.SetTextEndGame(5, 200);
        Assert.Equal(new[] { "FEATURE WIN", "200 CREDITS", "5 FREE GAMES PLAYED" }, lines.Select(l => l.GetComponent<TextMesh>().text));
    }

    [Fact]
    public void AngelEventsPlayEverySoundAndDestroyTheHeart()
    {
        GameObject angelObject = new GameObject("Angel");
        AudioSource[] sounds = { angelObject.AddComponent<AudioSource>(), angelObject.AddComponent<AudioSource>() };
        AngelScript angel = angelObject.AddComponent<AngelScript>();
        angel.HeartObject = new GameObject("Heart");

        angel.PlaySound();
        // Both AudioSources on the angel object are played. HideHeartObject removes the heart at
        // once in the stub, so Find no longer sees it.
        Assert.All(sounds, s => Assert.True(s.isPlaying));
        angel.HideHeartObject();
        Assert.Null(GameObject.Find("Heart"));
    }
}
