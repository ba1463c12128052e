using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for a test: a fresh engine state, scene objects with their components,
/// and what the stand-in writes to standard output.
/// </summary>
public abstract class HostTest
{
    protected static readonly AudioClip click = new AudioClip { name = "click" };

    protected HostTest()
    {
        PlayerPrefs.DeleteAll();
        Application.loadedLevelName = "";
        Application.platform = RuntimePlatform.WindowsPlayer;
        Time.timeScale = 1f;
        Time.deltaTime = 0.02f;
        AudioListener.pause = false;
        Input.touches = new Touch[0];
        Input.keysDown.Clear();
        SetFlagsUniform.opponentNum = 0;
    }

    protected static Texture2D Tex(string name)
    {
        return new Texture2D { name = name };
    }

    /// <summary>
    /// A button: the script on an object with a GUITexture covering (0, 0) to (100, 100) and an
    /// AudioSource.
    /// </summary>
    protected static T Add<T>(string name) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.AddComponent<GUITexture>().pixelInset = new Rect(0f, 0f, 100f, 100f);
        gameObject.AddComponent<AudioSource>();
        return gameObject.AddComponent<T>();
    }

    protected static void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
    }

    protected static string Output(Action action)
    {
        var previous = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(previous);
        }
        return writer.ToString();
    }
}
