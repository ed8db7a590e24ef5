using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world, loads one of the example's scenes and plays it as a user would.
public abstract class SceneTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();

    protected SceneTest()
    {
        Host.Reset();
        Scenes.Register();
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stackTrace, LogType type)
    {
        Log.Add(message);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
    }

    protected void Load(string scene)
    {
        Host.LoadScene(scene);
        Frames(1);
    }

    protected static void Frames(int count, float deltaTime = 1 / 60f)
    {
        for (int i = 0; i < count; i++)
            Host.Frame(deltaTime);
    }

    // Opens the level list of the menu scene and starts level 1.
    protected static void StartLevelOne()
    {
        Host.LoadScene("menu");
        Frames(1);
        Click("Play");
        Click("1");
    }

    // Runs frames until the condition holds, for answers that come from another thread.
    protected static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
        {
            Thread.Sleep(10);
            Frames(1);
        }
        Assert.True(condition());
    }

    protected static bool Shows(string text)
    {
        return Host.Drawn.Any(d => d.Text == text);
    }

    // The click frame, then one that draws what the click changed.
    protected static void Click(string text)
    {
        Rect r = Host.Drawn.First(d => d.Text == text).Rect;
        Host.Click(r.center.x, r.center.y);
        Frames(2);
    }

    protected bool Logged(string part)
    {
        return Log.Any(line => line.Contains(part));
    }

    protected static string ActiveScreen
    {
        get { return Menu.Instance.ActiveMenuScreen.name; }
    }
}
