/*
 * Initializes DOTween with error-only logging and starts the ad system, then loads MainMenuScene
 * straight away. When the ad manager later raises OnNeedLoadNextScene, OnInitSystemCompleted shows
 * the start-game interstitial and initializes the AdsSceneManager on the object tagged
 * SceneManager. The handler is attached after InitSystem returns, so it sees only events raised
 * later.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using DG.Tweening;

public class FirstSceneScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DOTween.Init(false,DG.Tweening.LogBehaviour.ErrorsOnly);

        AdsSystem_Manager.Instance.InitSystem();
        AdsSystem_Manager.Instance.OnNeedLoadNextScene += OnInitSystemCompleted;
        OnNeedLoadNextScene();
	}

    void OnInitSystemCompleted()
    {
        AdsSystem_Manager.Instance.ShowInterstitial(AdsSystem_Manager.EnumPlaceInterstitial.StartGame);

            // The tag lookup runs when the event fires, in whatever scene is loaded then.
            GameObject obj = GameObject.FindGameObjectWithTag("SceneManager");
            if (obj != null)
            {
                AdsSceneManager script = obj.GetComponent<AdsSceneManager>();
                if (script != null)
                {
                    script.InitSceneManager(false);
                }
                else
                {
                    Debug.Log("not found component AdsSceneManager on SceneManager object");
                }
            }
            else
            {
                Debug.Log("FindGameObjectWithTag('SceneManager') not found");
            }
    }

    void OnNeedLoadNextScene()
    {
        Application.LoadLevel("MainMenuScene");
    }
}
