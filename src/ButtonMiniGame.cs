using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-button data for the bonus mini-game, with a random range and result fields that other
/// scripts set.
/// </summary>
public class ButtonMiniGame : MonoBehaviour {

    public GameObject Button;
    public GameObject EmptyImage;
    public GameObject WinImage;
    public GameObject WinImagePrefab;
    public Text BonusLabel;
    public int RandMinValue;
    public int RandMaxValue;
    public bool WasPressed;
    public bool IsWinning;
    public int Bonus;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
