// Stand-in for the ads SDK (ConsoliAds, PluginsInitialization, AllGameIcons, namespace ConsoliDLL):
// store links, rewarded videos that play at once to their end, and printed cross-promotion icons.
// No ad network and no store: the store answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public static event Action onRewardedVideoAdCompletedEvent;

    const string Store = "https://play.google.com/store/apps/";
    const string Identifier = "com.example.parking";
    readonly HashSet<int> loaded = new HashSet<int>();

    public string RateUsURL() => Store + "details?id=" + Identifier;
    public string MoreFunURL() => Store + "developer?id=" + Identifier.Split('.')[1];
    public void LoadRewarded(int place) => loaded.Add(place);

    public void ShowRewardedVideo(int place)
    {
        if (!loaded.Contains(place)) return;
        Debug.Log("Rewarded video played to its end at place " + place);
        onRewardedVideoAdCompletedEvent?.Invoke();
    }
}

public class PluginsInitialization
{
    public static bool isPluginInitialized = true;
    public static bool isRewarded;
    /// <summary>Stays false: no purchase is made here; only a test's own call sets it.</summary>
    public static bool isRemoveAds;
}

public class AllGameIcons
{
    public static readonly AllGameIcons instance = new AllGameIcons();
    public void ChangeRandomIcons() => Debug.Log("Cross-promotion icons: changing");
    public void StopChangingIcons() => Debug.Log("Cross-promotion icons: stopped");
}

namespace ConsoliDLL
{
    /// <summary>Empty placeholder: MainMenuUI names this namespace in a using line and calls nothing in it.</summary>
    class Placeholder { }
}
