// Stand-in for the AppLovin ad plugin: a plain one that shows no ad. It answers as the plugin does,
// by SendMessage("onAppLovinEventReceived", event) to the listener object: a preload is always
// LOADEDINTER, a show is logged and answered DISPLAYEDINTER, then HIDDENINTER.
using UnityEngine;

public static class AppLovin
{
    private static string ListenerName;

    public static void SetUnityAdListener(string gameObjectName) { ListenerName = gameObjectName; }

    public static void PreloadInterstitial() { Send("LOADEDINTER"); }

    public static void ShowInterstitial()
    {
        Debug.Log("AppLovin: interstitial shown");
        Send("DISPLAYEDINTER");
        Send("HIDDENINTER");
    }

    private static void Send(string ev)
    {
        GameObject listener = GameObject.Find(ListenerName);
        if (listener != null) { listener.SendMessage("onAppLovinEventReceived", ev); }
    }
}
