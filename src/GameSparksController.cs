/*
 * Once this component has started, the first Update starts a coroutine. After a two-second wait,
 * that coroutine asks the ad manager's Parse object to initialize its data. The flag keeps it from
 * starting again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GameSparks.Core;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;

public class GameSparksController : MonoBehaviour {

    public GameSparksSettings settings;

    private bool RunningGameSpark;

    // Use this for initialization
    void Start () {
        RunningGameSpark = false;
    }
    
    // Update is called once per frame
    void Update () {
        if (!RunningGameSpark){
            RunningGameSpark = true;
            StartCoroutine(StartLoadAds());
        }
    }

    IEnumerator StartLoadAds(){
        yield return new WaitForSeconds(2);
        AdsSystem_Manager.Instance.Parse.InitParseData(true);
    }
}
