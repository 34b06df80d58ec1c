using UnityEngine;

/// <summary>
/// Holds an animation length in the inspector for other scripts to read.
/// </summary>
public class AnimLengthScript : MonoBehaviour {

    public float AnimLength;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
