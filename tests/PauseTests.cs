/*
 * Pauses a running level through the menu, then checks that presses, the clock and tile drops all
 * stop until Resume is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : LevelTest
{
    // Job 5: while paused no tile can be pressed, the clock stands still and no tile drops; resuming
    // restores all three.
    [Fact]
    public void PauseStopsPlayAndResumeRestoresIt()
    {
        GameManager gm = StartLevel(1);
        Scenes.Click(MenuManager.instance.pauseButton);
        Assert.True(MenuManager.instance.pausePopUp.activeSelf);
        Run(1.5f);
        // The values are taken after 1.5 s paused, so equality later shows that nothing moved over
        // the next 10 s.
        string clock = gm.clockText.text, score = gm.pointsText.text;
        int tiles = GameObject.FindGameObjectsWithTag("Number").Length;
        Assert.True(Player.Answer());
        // A press while paused must leave every tile's alpha off 0.75.
        Assert.All(GameObject.FindGameObjectsWithTag("Number"), tile => Assert.NotEqual(0.75f, tile.GetComponent<Image>().color.a));
        Run(10);
        Assert.Equal(score, gm.pointsText.text);
        Assert.Equal(clock, gm.clockText.text);
        Assert.Equal(tiles, GameObject.FindGameObjectsWithTag("Number").Length);

        Scenes.Click(MenuManager.instance.pausePopUp.transform.Find("Resume").gameObject);
        Assert.False(MenuManager.instance.pausePopUp.activeSelf);
        Run(5);
        Assert.NotEqual(clock, gm.clockText.text);
        Assert.True(GameObject.FindGameObjectsWithTag("Number").Length > tiles);
        Assert.True(Player.Answer());
        // The frame lets the score text update after the answer.
        Engine.Frame();
        Assert.NotEqual(score, gm.pointsText.text);
    }
}
