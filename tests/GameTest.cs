using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the main menu, as the example does, with nothing saved,
/// and reads what the game shows and prints.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Printed = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        PluginsInitialization.isPluginInitialized = true;
        PluginsInitialization.isRemoveAds = false;
        Input.acceleration = new Vector3();
        Console.SetOut(Printed);
        Host.Start();
    }

    protected static bool IsShown(string name) => Engine.Objects.Any(o => o.name == name && o.activeInHierarchy);

    protected static T Find<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    protected static string TextOf(string name) => Host.Shown<Text>(name).text;

    protected int TimesPrinted(string line) => Printed.ToString().Split('\n').Count(l => l.Trim() == line);

    /// <summary>From the main menu through level selection and loading to the level's objective.</summary>
    protected static void PlayLevel(int level)
    {
        if (level > 2) PlayerPrefs.SetInt("Locked", level);
        Host.Click("Play");
        Host.Click("Level" + level);
        Host.Wait(0.5f);
    }

    protected static void Drive(string pedal, float seconds)
    {
        Host.Hold(pedal);
        Host.Wait(seconds);
        Host.Release(pedal);
    }
}
