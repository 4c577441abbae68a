// Does the engine's part for the main path of the game: loads the scenes built in Scenes.cs, feeds
// the taps a player would make, plays the frames and prints what the game did after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Each pref's value as of the last Step. Step prints only the keys added or changed since
    /// then; this starts empty, so the first Step prints every pref.
    /// </summary>
    private static Dictionary<string, object> seen = new Dictionary<string, object>();

    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("sABanner");
        // At Host's 0.02 s frame, 0.6 s is 30 frames.
        Host.Play(0.6f);
        Step("1. splash");

        Host.Tap(GameObject.Find("guiButtonNewGame"));
        Step("2. New game tapped on the start screen");

        Host.Tap(GameObject.Find("level1"));
        Step("3. level 1 tapped in the level list");

        Host.Play(0.1f);
        Host.Tap(GameObject.Find("TapToContinue"));
        Host.Play(0.6f);
        // The tutorial on screen is an Instantiate copy of the Tutorial prefab, so its name ends
        // in (Clone).
        Host.Tap(GameObject.Find("Tutorial(Clone)"));
        Host.Play(2);
        Scenes.Flip();
        Console.WriteLine("flip made: bullets lit " + Scenes.Lit());
        Console.WriteLine("floor landing: upward speed " + Scenes.Land() + ", bullets lit " + Scenes.Lit());
        Host.Play(1);
        Console.WriteLine("timer shows " + Scenes.Drawn(GameObject.Find("Minutes")) + ":" + Scenes.Drawn(GameObject.Find("Seconds")));
        // Sends OnTriggerEnter both ways at once, as if the person had reached the portal.
        Host.Trigger(GameObject.Find("Person"), GameObject.Find("Portal"));
        Host.Play(5);
        Step("4. level played: tap to continue, tutorial, a flip, a landing, the portal");

        Host.Tap(GameObject.Find("guiButtonNext"));
        Step("5. Next level tapped");
    }

    private static void Step(string title)
    {
        // Coins are read through EncryptedPlayerPrefs, so the prefs listed below hold them only in
        // masked form.
        Console.WriteLine($"== {title}: scene \"{Application.loadedLevelName}\", coins {EncryptedPlayerPrefs.GetInt("_ZEDS_", 0)}");
        // A key counts as changed when it was absent at the last Step or its value differs by
        // Equals. Keys that were removed are not listed.
        var changed = Host.Prefs.Where(p => !seen.TryGetValue(p.Key, out var v) || !v.Equals(p.Value)).Select(p => p.Key + "=" + p.Value);
        Console.WriteLine("   prefs changed: " + string.Join(" ", changed));
        seen = Host.Prefs.ToDictionary(p => p.Key, p => p.Value);
    }
}
