using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at the main menu, as the example does, with nothing saved,
/// and reads what the game prints.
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

    protected int TimesPrinted(string line) => Printed.ToString().Split('\n').Count(l => l.Trim() == line);
}
