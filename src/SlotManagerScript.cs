using UnityEngine;

/// <summary>
/// Sits on the object tagged SlotManager: shows the paytable one page at a time and hides the
/// current mini-game.
/// </summary>
public class SlotManagerScript : MonoBehaviour {

    public GameObject[] PayInfoPages;
    public int          CurrentPayInfoPage;
    public GameObject   CurrentMiniGame;

    public void PressButtonNextPayInfo(){
        ShowPayInfoPage((CurrentPayInfoPage + 1) % PayInfoPages.Length);
    }

    public void PressButtonPrevPayInfo(){
        ShowPayInfoPage((CurrentPayInfoPage + PayInfoPages.Length - 1) % PayInfoPages.Length);
    }

    public void HideCurrentMiniGame(){
        if (CurrentMiniGame != null){
            CurrentMiniGame.SetActive(false);
        }
    }

    private void ShowPayInfoPage(int Page){
        CurrentPayInfoPage = Page;
        for (int i = 0; i < PayInfoPages.Length; i++){
            PayInfoPages[i].SetActive(i == Page);
        }
    }
}
