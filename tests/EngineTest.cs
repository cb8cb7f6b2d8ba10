using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene is one static world: the tests take turns in it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in a freshly loaded scene with no saved data, and drives frames of 1/60 s.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Spawned.all.Clear();
    }

    protected static void Run(float seconds)
    {
        for (int i = 0, n = (int)Math.Round(seconds * 60); i < n; i++) Host.Frame(1f / 60f);
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.AddComponent<UISprite>();
        child.transform.parent = parent.transform;
        return child;
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}

/// <summary>Receives the messages that a script sends, with the object that each one carries.</summary>
public class Recorder : MonoBehaviour
{
    public List<string> log = new List<string>();

    void OnCreate(GameObject sender) { log.Add("OnCreate:" + sender.name); }
    void OnClick(GameObject sender) { log.Add("OnClick:" + sender.name); }
    void OnPress(GameObject sender) { log.Add("OnPress:" + sender.name); }
    void OnRelease(GameObject sender) { log.Add("OnRelease:" + sender.name); }
}

/// <summary>Put on a prefab, lists every copy that a script instantiates from it.</summary>
public class Spawned : MonoBehaviour
{
    public static readonly List<GameObject> all = new List<GameObject>();

    void Awake() { all.Add(gameObject); }
}
