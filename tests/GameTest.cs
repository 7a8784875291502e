using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with empty PlayerPrefs in a file of its own.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests", "PlayerPrefs.txt");
        PlayerPrefs.DeleteAll();
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime) Engine.Frame();
    }

    protected static void RunUntil(Func<bool> done, float seconds = 200)
    {
        for (float t = 0; !done(); t += Time.deltaTime)
        {
            Assert.True(t < seconds, "timed out");
            Engine.Frame();
        }
    }

    /// <summary>Reads a private field of the game, for what a screen shows only through it.</summary>
    protected static T Field<T>(object target, string name)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(name);
    }
}
