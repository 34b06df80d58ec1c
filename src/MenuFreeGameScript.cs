/*
 * Shows three lines of 3D TextMesh text for the free-games feature. At Start, each assigned line's
 * MeshRenderer gets sorting order 21 so the text draws above renderers with lower orders.
 * SetTextStartGame puts only the game count on the middle line and blanks the others.
 * SetTextEndGame fills all three lines; for example SetTextEndGame(10, 250) shows FEATURE WIN, 250
 * CREDITS and 10 FREE GAMES PLAYED. Only the GameObject fields are null-checked.
 */
using UnityEngine;

public class MenuFreeGameScript : MonoBehaviour {

    public GameObject TextLine1;
    public GameObject TextLine2;
    public GameObject TextLine3;

	// Use this for initialization
	void Start () {
        if (TextLine1 != null)
        {
            MeshRenderer myRenderer = TextLine1.GetComponent<MeshRenderer>();
            myRenderer.sortingOrder = 21;
        }

        if (TextLine2 != null)
        {
            MeshRenderer myRenderer = TextLine2.GetComponent<MeshRenderer>();
            myRenderer.sortingOrder = 21;
        }

        if (TextLine3 != null)
        {
            MeshRenderer myRenderer = TextLine3.GetComponent<MeshRenderer>();
            myRenderer.sortingOrder = 21;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetTextStartGame(int QtyFreeGames)
    {
        if (TextLine1 != null)
        {
            TextMesh text = TextLine1.GetComponent<TextMesh>();
            text.text = string.Empty;
        }
        if (TextLine2 != null)
        {
            TextMesh text = TextLine2.GetComponent<TextMesh>();
            text.text = QtyFreeGames.ToString() + " FREE GAMES";
        }
        if (TextLine3 != null)
        {
            TextMesh text = TextLine3.GetComponent<TextMesh>();
            text.text = string.Empty;
        }
    }

    public void SetTextEndGame(int QtyPlayedFreeGames, int WinBonus)
    {
        if (TextLine1 != null)
        {
            TextMesh text = TextLine1.GetComponent<TextMesh>();
            text.text = "FEATURE WIN";
        }
        if (TextLine2 != null)
        {
            TextMesh text = TextLine2.GetComponent<TextMesh>();
            text.text = WinBonus.ToString() + " CREDITS" ;
        }
        if (TextLine3 != null)
        {
            TextMesh text = TextLine3.GetComponent<TextMesh>();
            text.text = QtyPlayedFreeGames.ToString() + " FREE GAMES PLAYED";
        }
    }
}
