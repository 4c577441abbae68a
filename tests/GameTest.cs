using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is process-wide: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine with the example's scenes registered.</summary>
public abstract class GameTest
{
    protected GameTest() { Host.Reset(); Scenes.Register(); }

    /// <summary>Loads a scene and plays its first frame (the scripts' Start).</summary>
    protected static void Load(string scene) { Host.LoadScene(scene); Host.Frame(); }

    /// <summary>A scene of its own: main camera, "Managers" with manager, and what the test builds.</summary>
    protected static void Bare(Action build) { Host.LoadScene("test"); Add(() => { Scenes.Camera(); Scenes.Managers(); build(); }); }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static void Tap(string name) => Host.Tap(Find(name));
    protected static int Coins => EncryptedPlayerPrefs.GetInt("_ZEDS_", 0);
    protected static string Scene => Application.loadedLevelName;
    protected static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;

    /// <summary>Builds objects into the running scene, as a scene load would, and plays a frame.</summary>
    protected static void Add(Action build) { Host.Build(build); Host.Frame(); }

    /// <summary>Loads a level, taps to continue and plays until the player's colliders are back.</summary>
    protected static void Play(string level = "s1")
    {
        Load(level);
        Tap("TapToContinue");
        Host.Play(2.1f);
    }

    protected static GameObject Person => Find("Person");
    protected static Vector2 ScreenAt(float x, float y) => new Vector2(x * UnityEngine.Screen.width, y * UnityEngine.Screen.height);

    /// <summary>Gives the loading screen's height as the last level load began.</summary>
    protected static Func<float> WatchLoading()
    {
        float y = float.NaN;
        Host.BeforeLoad = () => y = Find("LoadingScreen(Clone)").transform.position.y;
        return () => y;
    }
}
