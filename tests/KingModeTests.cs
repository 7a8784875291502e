using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class KingModeTests : LevelTest
{
    private static GameManager StartKing()
    {
        SceneManager.LoadScene(Scenes.King);
        RunUntil(() => GameManager.instance != null && int.TryParse(GameManager.instance.targetNumberText.text, out _), 10);
        return GameManager.instance;
    }

    // Job 7: each answer refills the 15 s; time up saves last and best score; the first game or a
    // new best shows the win screen, else the lose screen; a tile at the top ends the game.
    [Fact]
    public void AnswersRefillTheClockAndTimeUpKeepsTheBestScore()
    {
        GameManager gm = StartKing();
        RunUntil(() => gm.clockText.text == "0:10", 10);
        Assert.True(Player.Answer());
        RunUntil(() => gm.clockText.text != "0:10", 2);
        Assert.Equal("0:14", gm.clockText.text);
        string score = gm.pointsText.text;
        RunUntil(() => Player.Ended, 16);
        Assert.True(MenuManager.instance.winCanvas.activeSelf);
        Assert.Equal(score, MenuManager.instance.winCanvas.GetComponent<gameOverManager>().bestScore.text);
        Assert.Equal(int.Parse(score), ScoreManager.GetLastScore());

        StartKing();
        RunUntil(() => Player.Ended, 16);
        Assert.True(MenuManager.instance.loseCanvas.activeSelf);
        Assert.Equal(0, ScoreManager.GetLastScore());
        Assert.Equal(int.Parse(score), ScoreManager.GetBestScore());

        gm = StartKing();
        gm.topLimitTransform.gameObject.SendMessage("OnTriggerEnter2D", gm.button.GetComponent<Collider2D>());
        Assert.True(Player.Ended);
    }
}
