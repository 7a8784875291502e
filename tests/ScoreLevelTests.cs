using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreLevelTests : LevelTest
{
    // Job 1: a match clears its tiles and scores n(n+1)*5, the stars light above the target, at
    // +650 and +2150, and time up with a star wins and stores the stars, unlocking the next level.
    [Fact]
    public void MatchesScoreLightStarsAndTimeUpWins()
    {
        GameManager gm = StartLevel(1);
        Image[] stars = gm.stars.Select(s => s.GetComponent<Image>()).ToArray();
        int score = 0, target = 1500;
        while (!Player.Ended)
        {
            List<GameObject> answer = Player.FindAnswer(int.Parse(gm.targetNumberText.text));
            answer?.ForEach(Scenes.Click);
            Engine.Frame();
            if (answer == null) continue;
            score += answer.Count * (answer.Count + 1) * 5;
            Assert.Equal(score.ToString(), gm.pointsText.text);
            Assert.All(answer, tile => Assert.True(tile == null));
            Assert.Equal(score > target, stars[0].sprite == gm.yellowStar);
            Assert.Equal(score >= target + 650, stars[1].sprite == gm.yellowStar);
            Assert.Equal(score >= target + 2150, stars[2].sprite == gm.yellowStar);
        }
        int won = stars.Count(s => s.sprite == gm.yellowStar);
        Assert.True(MenuManager.instance.winCanvas.activeSelf);
        gameOverManager2 screen = MenuManager.instance.winCanvas.GetComponent<gameOverManager2>();
        Assert.Equal(score.ToString(), screen.score.text);
        Assert.Equal(target.ToString(), screen.Target.text);
        Assert.Equal("00O" + won + "|01O0", PlayerPrefs.GetString("levelSetup"));
        Assert.Equal(won, PlayerPrefs.GetInt("NOMBRE_TOTAL_NJOUM"));
    }

    // Time up without a star loses and shows the score; a tile at the top loses without it. Each
    // loss counts a try at the level.
    [Fact]
    public void LossesCountTries()
    {
        StartLevel(1);
        RunUntil(() => Player.Ended, 95);
        Assert.True(MenuManager.instance.loseCanvas.activeSelf);
        gameOverManager2 screen = MenuManager.instance.loseCanvas.GetComponent<gameOverManager2>();
        Assert.Equal("1500", screen.Target.text);
        Assert.Equal("00O0", PlayerPrefs.GetString("levelSetup"));
        Assert.Equal(1, PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL1"));

        GameManager gm = StartLevel(1);
        gm.topLimitTransform.gameObject.SendMessage("OnTriggerEnter2D", gm.button.GetComponent<Collider2D>());
        screen = MenuManager.instance.loseCanvas.GetComponent<gameOverManager2>();
        Engine.Frame();
        Assert.True(screen.score == null);
        Assert.Equal(-25, screen.YouLoseText.transform.localPosition.y);
        Assert.Equal(2, PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL1"));
    }
}
