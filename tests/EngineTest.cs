using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean engine and keeps what the scripts print.
/// </summary>
public abstract class EngineTest : IDisposable
{
    TextWriter console = Console.Out;
    StringWriter output = new StringWriter();

    protected EngineTest()
    {
        PlayerPrefs.DeleteAll();
        // TenjinManager leaves its ad click handlers attached.
        MoPubManager.onAdClickedEvent = null;
        MoPubManager.onInterstitialClickedEvent = null;
        Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }

    protected int Count(string text)
    {
        return Output.Split(text).Length - 1;
    }

    public void Dispose()
    {
        EngineLoop.Clear();
        Console.SetOut(console);
    }
}
