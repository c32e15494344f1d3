// The tests' one shared helper: each test is a new run of the player, with its own data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter output = new StringWriter();

    /// <summary>What the run printed so far: sounds, ads, the console.</summary>
    public static string Output => output.ToString();
    public static string Dir => Environment.GetEnvironmentVariable("GAME_DATA_DIR");

    /// <summary>The static fields of the game and of the ad service as a new process has them.</summary>
    static readonly Dictionary<FieldInfo, object> pristine = typeof(GameConfig).Assembly.GetTypes()
        .Concat(typeof(GoogleMobileAds.Api.RewardBasedVideoAd).Assembly.GetTypes().Where(t => t.Namespace == "GoogleMobileAds.Api"))
        .SelectMany(t => Enumerable.Repeat(t, 1).Concat(Bases(t))).Distinct().Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    static IEnumerable<Type> Bases(Type t)
    {
        for (t = t.BaseType; t != null && t.Assembly == typeof(GameConfig).Assembly; t = t.BaseType) yield return t;
    }

    /// <summary>A new run of the player at that scene; dataDir keeps the saved data of an earlier run.</summary>
    public static void New(string scene, string dataDir = null)
    {
        Engine.Reset();
        foreach (var field in pristine) field.Key.SetValue(null, field.Value);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir ?? Directory.CreateTempSubdirectory("game-test").FullName);
        output = new StringWriter();
        Console.SetOut(output);
        UnityEngine.Random.InitState(7);
        Player.Start(scene);
    }

    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    /// <summary>Taps the screen point over the ground point (x, 0, z) of the battle map.</summary>
    public static void TapGround(float x, float z) => Player.Tap(540 + x * 55.4f, 960 + z * 55.4f);
}
