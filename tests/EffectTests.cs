/*
 * Tests small effect and button scripts on objects built directly, without booting the game's
 * scenes. Each test adds a script component to a bare object, advances time with Run in 0.02 s
 * frames, and checks transforms, sprites, activity or private fields. Destroyed objects are
 * checked by their equality to null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EffectTests : GameTest
{
    // Job 14: Fps shows a rate, or "Pause" when time is scaled; the balloons move on their loop;
    // entryAnimation shows its two images in turn; Grow enlarges.
    [Fact]
    public void AnimationsRunInFrames()
    {
        GameObject screen = new GameObject("Screen");
        Fps fps = screen.AddComponent<Fps>();
        balloonsAnimationHome balloons = Scenes.Make("Balloons", screen.transform).AddComponent<balloonsAnimationHome>();
        balloons.speed = 100;
        // Entry starts inactive, so AddComponent does not wake entryAnimation before its images
        // are set; SetActive(true) comes after.
        GameObject entry = Scenes.Make("Entry", screen.transform, false);
        entry.AddComponent<Image>();
        entryAnimation animation = entry.AddComponent<entryAnimation>();
        animation.images = new[] { new Sprite(), new Sprite() };
        entry.SetActive(true);
        GameObject grown = Scenes.Make("Grown", screen.transform);
        grown.AddComponent<Grow>();

        Run(1.6f);
        // Every frame lasts 0.02 s, so the rate reads 1 / 0.02 = 50.
        Assert.Equal("FPS :50", Field<string>(fps, "label"));
        // The balloons start at y = -721 and rise at the given speed of 100 per second, checked to
        // one decimal.
        Assert.Equal(-721 + 100 * Time.time, balloons.transform.localPosition.y, 1);
        Assert.Same(animation.images[0], entry.GetComponent<Image>().sprite);
        // The scale grows by 0.1 per second from 1, checked to two decimals.
        Assert.Equal(1 + 0.1f * Time.time, grown.transform.localScale.x, 2);
        Run(1.5f);
        Assert.Same(animation.images[1], entry.GetComponent<Image>().sprite);
        Run(11);
        // By now about 14.1 s have run, so the balloons have risen past 1368 and turned back. That
        // gives y = -721 + 1368 - (1410 - 1368), which is the form used here.
        Assert.Equal(-721 + 2 * 1368 - 100 * Time.time, balloons.transform.localPosition.y, 1);
        // deltaTime stays 0.02 here, so Run still advances frames while time is scaled to 0.
        Time.timeScale = 0;
        Run(0.6f);
        Assert.Equal("Pause", Field<string>(fps, "label"));
    }

    // Job 14: MenuManager scales an object in and out; closeButton hides its parent after the click
    // sound; deActivateButtonWhenPushed removes both buttons; dontDistroyOnLoad keeps its object.
    [Fact]
    public void ButtonsAndTransitions()
    {
        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        GameObject panel = Scenes.Make("Panel", null, false);
        menu.GoIn(panel, 0.5f, 0.2f);
        Assert.True(panel.activeSelf);
        // GoIn activates the panel at once. At 0.4 s the scale is between 0.1 and 0.9, and by 0.8
        // s it is 1.
        Run(0.4f);
        Assert.InRange(panel.transform.localScale.x, 0.1f, 0.9f);
        Run(0.4f);
        Assert.Equal(1f, panel.transform.localScale.x);
        menu.GoOut(panel, 0.5f, 0);
        // After 0.6 s of GoOut the scale is 0 and the panel is inactive.
        Run(0.6f);
        Assert.Equal(0f, panel.transform.localScale.x);
        Assert.False(panel.activeSelf);

        GameObject popup = new GameObject("Popup");
        GameObject close = Scenes.Make("Close", popup.transform);
        // The click sound lasts 0.5 s, so the popup is still shown at 0.4 s and hidden by 0.6 s.
        close.AddComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        close.AddComponent<closeButton>().close();
        Run(0.4f);
        Assert.True(popup.activeSelf);
        Run(0.2f);
        Assert.False(popup.activeSelf);

        GameObject watch = new GameObject("Watch"), closeAd = new GameObject("CloseAd");
        watch.AddComponent<deActivateButtonWhenPushed>().closeButton = closeAd;
        watch.GetComponent<deActivateButtonWhenPushed>().deactive();
        // The destroys take effect by the next frame, after which both objects compare equal to
        // null.
        Engine.Frame();
        Assert.True(watch == null && closeAd == null);

        GameObject kept = new GameObject("Music"), other = new GameObject("Other");
        kept.AddComponent<dontDistroyOnLoad>();
        // One frame lets dontDistroyOnLoad run before the load; LoadScene then destroys every root
        // object that was not kept.
        Engine.Frame();
        SceneManager.LoadScene(1);
        Assert.True(kept != null);
        Assert.True(other == null);
    }
}
