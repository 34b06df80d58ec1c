using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Reads the ad placement table: blocks &lt;KEY=PLACE:NET,NET;PLACE:NET;&gt;, where the block keyed
/// Ads_Settings.APPNAME wins over DEFAULT.
/// </summary>
public class AdsSystemParse {

    public Dictionary<string, string[]> Places = new Dictionary<string, string[]>();

    /// <summary>
    /// A download that fails is logged and keeps the table; when IsNeedLoadNextScene is true,
    /// OnNeedLoadNextScene is raised after it either way.
    /// </summary>
    public void InitParseData(bool IsNeedLoadNextScene){
        try {
            using (WebClient client = new WebClient()){
                ParseData(client.DownloadString(Ads_Settings.ADS_SETTINGS_URL));
            }
            Debug.Log("Ads settings read from " + Ads_Settings.ADS_SETTINGS_URL);
        } catch (Exception e) {
            Debug.Log("Ads settings not loaded from " + Ads_Settings.ADS_SETTINGS_URL + ": " + e.Message);
        }

        if (IsNeedLoadNextScene){
            AdsSystem_Manager.Instance.NeedLoadNextScene();
        }
    }

    /// <summary>
    /// Text with neither an APPNAME nor a DEFAULT block leaves the table as it was.
    /// </summary>
    public void ParseData(string Data){
        Match Block = FindBlock(Data, Ads_Settings.APPNAME);
        if (!Block.Success){ Block = FindBlock(Data, "DEFAULT"); }
        if (!Block.Success){ return; }

        Places.Clear();
        foreach (string Entry in Block.Groups[1].Value.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries)){
            string[] PlaceAndNetworks = Entry.Split(':');
            Places[PlaceAndNetworks[0]] = PlaceAndNetworks[1].Split(',');
        }
    }

    private static Match FindBlock(string Data, string Key){
        return Regex.Match(Data, "<" + Regex.Escape(Key) + "=([^>]*)>");
    }
}
