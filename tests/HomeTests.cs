/*
 * Drives home-screen components added to bare GameObjects and checks what follows: the play
 * button's delayed scene change, the link buttons' console output, and the exit handler's save and
 * quit on Escape.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HomeTests : LevelTest
{
    // Job 13: the play button loads the level map after its click sound.
    [Fact]
    public void PlayButtonLoadsTheMapAfterItsSound()
    {
        GameObject play = new GameObject("Play");
        play.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        play.AddComponent<playButtonHandler>().pressed();
        // The clip lasts 0.5 s, so at 0.4 s the start scene must still be active, and 0.2 s later,
        // past the clip's end, the map must be loaded.
        Run(0.4f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(Scenes.Map, SceneManager.GetActiveScene().buildIndex);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Level"));
    }

    // Job 13: the three link buttons open their addresses, and Escape saves PlayerPrefs and quits.
    [Fact]
    public void LinksOpenAndEscapeSavesAndQuits()
    {
        GameObject home = new GameObject("Home");
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Console output is captured so the links opened can be counted; the finally block
        // restores it even if a press throws.
        Console.SetOut(output);
        try
        {
            home.AddComponent<facebook>().pressed();
            home.AddComponent<openUrl>().pressed();
            home.AddComponent<rateUsManager>().rateUs();
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Equal(3, output.ToString().Split("Open URL: http").Length - 1);

        home.AddComponent<ExitManager>();
        PlayerPrefs.SetInt("ExitTest", 1);
        // The prefs file is removed first, so its absence after a plain frame shows nothing was
        // saved and its return after Escape shows the save.
        File.Delete(PlayerPrefs.FilePath);
        Assert.True(Engine.Frame());
        Assert.False(File.Exists(PlayerPrefs.FilePath));
        Assert.False(Engine.Frame(KeyCode.Escape));
        Assert.Contains("ExitTest", File.ReadAllText(PlayerPrefs.FilePath));
    }
}
