using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens the start's scenes and gives them the start's commands.</summary>
static class Play
{
    static Play() => Scenes.Register();

    /// <summary>Opens the scene with PlayerPrefs emptied, then set by the test.</summary>
    public static void Open(string scene, Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.error = null;
        prefs?.Invoke();
        Reload(scene);
    }

    /// <summary>Opens the scene with PlayerPrefs as they are, and runs its first frame.</summary>
    public static void Reload(string scene)
    {
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Do(params string[] commands)
    {
        Program.Run(new StringReader(string.Join("\n", commands)));
        Assert.Null(Engine.error);
    }

    public static T Get<T>(string path) where T : class => GameObject.Find(path)?.GetComponent<T>();

    public static string Shown(string path) => Get<Text>(path)?.text ?? Get<TextMesh>(path).text;

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Runs frames until done holds, for at most that much game time.</summary>
    public static void Until(Func<bool> done, float seconds = 60)
    {
        for (int frame = 0; frame < seconds * 30 && !done(); frame++)
            Engine.Frame();
        Assert.Null(Engine.error);
        Assert.True(done());
    }
}
