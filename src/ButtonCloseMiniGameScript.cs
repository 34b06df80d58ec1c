/*
 * Button handler that looks up the object tagged SlotManager on every press and asks its
 * SlotManagerScript to close the current mini game.
 */
using UnityEngine;

public class ButtonCloseMiniGameScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ButtonPressed()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("SlotManager");
        if (obj != null) 
        {
            SlotManagerScript slotManager = obj.GetComponent<SlotManagerScript>();
            if (slotManager != null)
            {
                slotManager.HideCurrentMiniGame();
            }
        }
        else
        {
            // Only a missing tagged object is logged; a tagged object without SlotManagerScript is
            // ignored.
            Debug.Log("Slot manager not found by tag 'SlotManager'!!!");
        }
    }
}
