/*
 * Base of the tests: each one starts afresh, builds its part of the scene in code as the example
 * does, and runs frames of 0.02 s through the host loop.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
    public SceneTest()
    {
        Host.Reset();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    protected static void Frames(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
            Host.Step(0.02f);
    }

    // What the scripts and the stand-ins log while act runs.
    protected static string Logged(System.Action act)
    {
        TextWriter was = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            System.Console.SetOut(was);
        }
        return log.ToString();
    }
}
