using UnityEngine;

/// <summary>
/// Plays sounds and removes the heart object, likely from animation events.
/// </summary>
public class AngelScript : MonoBehaviour {

    public GameObject HeartObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlaySound()
    {
        AudioSource[] Audios = GetComponents<AudioSource>();
        // Every AudioSource on this object starts at the same time.
        foreach(AudioSource audio in Audios)
        {
            audio.Play();
        }
    }

    public void HideHeartObject()
    {
        if (HeartObject != null)
        {
            DestroyObject(HeartObject);
        }
    }
}
