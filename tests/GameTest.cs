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

/// <summary>Play from the example's layout: the level map, then a level or King mode.</summary>
public abstract class LevelTest : GameTest
{
    protected LevelTest()
    {
        Scenes.Boot();
    }

    /// <summary>Unlocks the first levels as won levels are stored, opens one from the map and runs until its first target.</summary>
    protected static GameManager StartLevel(int level, int unlocked = 1)
    {
        string[] entries = new string[unlocked];
        for (int i = 0; i < unlocked; i++) entries[i] = i.ToString("D2") + "O0";
        PlayerPrefs.SetString("levelSetup", string.Join("|", entries));
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.Map);
        Engine.Frame();
        Assert.True(Player.OpenLevel(level));
        RunUntil(() => GameManager.instance != null && int.TryParse(GameManager.instance.targetNumberText.text, out _), 10);
        return GameManager.instance;
    }
}
