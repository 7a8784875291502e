using System.Linq;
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
    // new best shows the win screen, else the lose screen; a target of 0 waits for a press; a drop
    // of two rows puts each tile in a place of its own; a tile at the top ends the game.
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
        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Number")) tile.GetComponent<Number_Manager>().resetNumber(0);
        gm.exploser_la_bombe(new Vector3(5000, 5000, 0));
        Assert.Equal("0", gm.targetNumberText.text);
        RunUntil(() => gm.clockText.text == "0:10", 5);

        foreach (GameObject tile in GameObject.FindGameObjectsWithTag("Number")) Object.DestroyImmediate(tile);
        RunUntil(() => GameObject.FindGameObjectsWithTag("Number").Length > 8, 4);
        Vector3[] places = GameObject.FindGameObjectsWithTag("Number").Select(t => t.transform.localPosition).ToArray();
        Assert.Equal(places.Length, places.Distinct().Count());
        gm.topLimitTransform.gameObject.SendMessage("OnTriggerEnter2D", gm.button.GetComponent<Collider2D>());
        Assert.True(Player.Ended);
    }
}
