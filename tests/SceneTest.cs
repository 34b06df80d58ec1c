using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with the console captured.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter Log = new StringWriter();

    protected SceneTest()
    {
        EngineLoop.Reset();
        Console.SetOut(Log);
    }

    public void Dispose() { Console.SetOut(console); }

    protected static void RunFrames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++) { EngineLoop.Frame(deltaTime); }
    }

    /// <summary>Points Ads_Settings.ADS_SETTINGS_URL at a file holding the text.</summary>
    protected static void ServeAdsSettings(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        Ads_Settings.ADS_SETTINGS_URL = new Uri(path).AbsoluteUri;
    }
}
