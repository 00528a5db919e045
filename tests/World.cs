using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh world: every static of the game, the stand-ins and the player back to its
/// first value (collections emptied, events unsubscribed), empty PlayerPrefs, then a launch as the
/// player does it.
/// </summary>
public abstract class World
{
    static readonly List<(FieldInfo field, object value)> initial = new[] { typeof(MenuPageHandler), typeof(Engine), typeof(Program) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t =>
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral);
        })
        .Select(f => (f, f.GetValue(null))).ToList();

    protected World()
    {
        Reset();
        Program.Start();
    }

    static void Reset()
    {
        foreach (var (field, value) in initial)
        {
            if (!field.IsInitOnly) field.SetValue(null, value);
            var now = field.GetValue(null);
            if (now != null && !(now is string) && !(now is System.Array)) now.GetType().GetMethod("Clear", new System.Type[0])?.Invoke(now, null);
        }
    }

    /// <summary>Quits and starts the game again, keeping PlayerPrefs with the given keys and values set.</summary>
    protected static void Relaunch(params object[] prefs)
    {
        var kept = new Dictionary<string, object>(Engine.prefs);
        for (int i = 0; i < prefs.Length; i += 2) kept[(string)prefs[i]] = prefs[i + 1];
        Reset();
        foreach (var p in kept) Engine.prefs[p.Key] = p.Value;
        Program.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    /// <summary>From a launch, waits out the intro until the menu takes touches.</summary>
    protected static void ToMenu() => Do("wait 10");

    protected static void ToVehicleSelection() => Do("wait 10", "tap Play", "wait 3", "tap FreeMode", "wait 2");

    protected static void ToLevelPage() => Do("wait 10", "tap Play", "wait 3", "tap Level", "wait 7");

    protected static string[] Buttons => Engine.Tappable().Select(c => c.name).ToArray();

    protected static bool Printed(string line) => Engine.printed.Contains(line);

    protected static int Coins => PlayerPrefs.GetInt(GlobalVariables.sCoinsAvaliable);

    protected static T Get<T>(string objectName) => Engine.objects.Last(o => o.name == objectName).GetComponent<T>();

    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    protected static string Sku(int index) => InAppPurchaseManager.allSkus[index];

    protected static string Dialog => Engine.printed.LastOrDefault(l => l.StartsWith("dialog: "));
}
