/*
 * Button handler that finds the object tagged SlotManager on each press and tells its
 * SlotManagerScript to move to the previous pay-info page.
 */
using UnityEngine;

public class ButtonPrevInfoScript : MonoBehaviour {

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
                slotManager.PressButtonPrevPayInfo();
            }
        }
        else
        {
            // Only a missing tagged object is logged; a tagged object lacking SlotManagerScript is
            // ignored.
            Debug.Log("Slot manager not found by tag 'SlotManager'!!!");
        }
    }
}
