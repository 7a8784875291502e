using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndScreenTests : LevelTest
{
    // Job 6: a won bonus level (every 9th) shows its score, shines the stars, marks the level won,
    // unlocks the review message and offers the spin in place of the next-level button; once the
    // prize is taken the next-level button opens level 10's popup, and closing it steps back.
    [Fact]
    public void WinScreenOffersTheBonusSpinThenTheNextLevel()
    {
        GameManager gm = StartLevel(9, 9);
        RunUntil(() => Player.Ended, 35);
        GameObject win = MenuManager.instance.winCanvas;
        gameOverManager2 over = win.GetComponent<gameOverManager2>();
        Engine.Frame();
        Assert.Equal(gm.pointsText.text, over.score.text);
        Assert.Equal("       --", over.Target.text);
        Assert.Equal("Level 9", win.transform.Find("LevelText").GetComponent<Text>().text);
        for (int i = 1; i <= 3; i++)
            Assert.Equal(i <= VariableManager.instance.getEtoiles(), win.transform.Find("Star " + i + "/Glow").gameObject.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL9"));
        Assert.Equal(0, PlayerPrefs.GetInt("MESSAGE_LOCK_LEVELReview Request"));
        Assert.Equal(1, PlayerPrefs.GetInt("NOMBRE_OF_NEW_MESSAGES"));
        Assert.False(over.nextLevelButton.activeSelf);

        Scenes.Click(over.spinButton);
        Transform wheel = MenuManager.instance.transform.parent.Find("SpinPopup");
        Scenes.Click(wheel.Find("SpinButton").gameObject);
        RunUntil(() => wheel.Find("Continue").gameObject.activeSelf, 5);
        Assert.Equal("Bonus", wheel.Find("BonusText").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("ALREADY_TAKEN_BONUS_LEVEL9"));
        Run(0.3f);
        Assert.True(over.spinButton == null);
        Assert.True(over.nextLevelButton.activeSelf);

        Scenes.Click(over.nextLevelButton);
        Engine.Frame();
        Assert.Equal(10, VariableManager.instance.getLevelToPlay());
        Transform popup = GameObject.FindGameObjectsWithTag("Play")[0].transform.parent;
        Assert.Equal("Score Target : 1500", popup.Find("ScoreTarget").GetComponent<Text>().text);
        Scenes.Click(popup.Find("CloseButton").gameObject);
        Assert.Equal(9, VariableManager.instance.getLevelToPlay());
    }
}
