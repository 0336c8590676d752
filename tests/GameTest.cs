using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one world for the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a new process would: a new GameManager, the ads not yet set
// up, scene1 booted by the example's host; it plays by the host's typed commands.
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    protected GameTest()
    {
        // Clears GameManager's private static instance field by name, so each test gets a fresh
        // one; renaming that field breaks every test.
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TsAdsManager.FirstTimeFlag = false;
        Console.SetOut(output);
        host = new Host();
    }

    protected void Play(string commands)
    {
        foreach (string line in commands.Split('\n')) host.Run(line);
        // Any output containing "error:" fails, including output from earlier calls, since the
        // writer is never cleared.
        Assert.DoesNotContain("error:", output.ToString());
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static void AssertAt(string name, float x, float y)
    {
        Vector3 p = Find(name).transform.position;
        Assert.Equal(x, p.x, 2);
        Assert.Equal(y, p.y, 2);
    }

    protected static float Alpha(string name) { return Find(name).GetComponent<tk2dSprite>().color.a; }
}
