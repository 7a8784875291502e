/*
 * Tests the boosters on level 6, started through StartLevel. Booster prefabs taken from
 * GameManager are instantiated under it at a given board position and clicked. The tiles are the
 * objects tagged Number, and their Text children give a board snapshot for spotting changes.
 * Effects are checked on tiles, on the score and on the private playTime field, and each mission
 * counter is checked in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoosterTests : LevelTest
{
    /// <summary>
    /// SetParent with worldPositionStays false leaves the local position to be set afterwards, so
    /// the given point is read in GameManager's space, like the tile local positions passed in.
    /// </summary>
    private static GameObject Drop(GameObject prefab, Vector3 at)
    {
        GameObject booster = Object.Instantiate(prefab);
        booster.transform.SetParent(GameManager.instance.transform, false);
        booster.transform.localPosition = at;
        return booster;
    }

    private static GameObject[] Tiles() => GameObject.FindGameObjectsWithTag("Number");
    /// <summary>
    /// Joins every tile's number in tag order, so any change to the board gives a different string.
    /// </summary>
    private static string Board() => string.Join(",", Tiles().Select(t => t.GetComponentInChildren<Text>().text));

    // Job 3: each booster does its work when pressed and counts toward its collector mission.
    [Fact]
    public void BoostersDoTheirWorkAndCountTowardTheirMissions()
    {
        GameManager gm = StartLevel(6, 6);
        Vector3 at = Tiles()[10].transform.localPosition;
        // Tiles within 70 of tile 10 in x or in y: its row and column, the cross the bomb is
        // expected to clear.
        GameObject[] hit = Tiles().Where(t => Mathf.Abs(t.transform.localPosition.x - at.x) < 70 || Mathf.Abs(t.transform.localPosition.y - at.y) < 70).ToArray();
        GameObject[] missed = Tiles().Except(hit).ToArray();
        Scenes.Click(Drop(gm.bombBooster, at));
        // A destroyed tile compares equal to null, so the cleared tiles show here as null.
        Assert.All(hit, t => Assert.True(t == null));
        Assert.All(missed, t => Assert.True(t != null));
        // After the bomb the board must still hold an answer for the current target.
        Assert.NotNull(Player.FindAnswer(int.Parse(gm.targetNumberText.text)));
        Assert.Equal(1, PlayerPrefs.GetInt("USE_NUMBERCollector 3"));

        string score = gm.pointsText.text;
        Scenes.Click(Drop(gm.hintBooster, Vector3.zero));
        Engine.Frame();
        // After a frame the points text differs from before the hint.
        Assert.NotEqual(score, gm.pointsText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("USE_NUMBERCollector 5"));

        int time = Field<int>(gm, "playTime");
        Scenes.Click(Drop(gm.timeBooster, Vector3.zero));
        // The time booster adds 30 to playTime.
        Assert.Equal(time + 30, Field<int>(gm, "playTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("USE_NUMBERCollector 4"));

        foreach ((GameObject prefab, string mission) in new[] { (gm.bonusBooster, "Collector 2"), (gm.malusBooster, "Collector 1") })
        {
            Engine.Frame();
            string board = Board();
            time = Field<int>(gm, "playTime");
            Scenes.Click(Drop(prefab, Tiles()[0].transform.localPosition));
            Engine.Frame();
            // The bonus or malus may change either the board or the time, so either change passes.
            Assert.True(board != Board() || time != Field<int>(gm, "playTime"));
            Assert.Equal(1, PlayerPrefs.GetInt("USE_NUMBER" + mission));
        }
    }

    // Level 6 refills one tile per tile cleared: a gift comes first in the refill after an answer of
    // 15 tiles or more, or after more than 5 failed tries at the level, and not otherwise.
    [Theory]
    [InlineData(false, 0, false)]
    [InlineData(true, 0, true)]
    [InlineData(false, 6, true)]
    public void GiftsComeAfterLongAnswersAndAfterFiveFailedTries(bool longAnswer, int tries, bool gift)
    {
        // The failed tries are stored before the level starts; 6 is more than 5, which is the case
        // expected to give a gift.
        PlayerPrefs.SetInt("NUMBER_TRIAL_LEVEL6", tries);
        GameManager gm = StartLevel(6, 6);
        List<GameObject> answer = null;
        while (answer == null)
        {
            int target = int.Parse(gm.targetNumberText.text);
            answer = Player.FindAnswer(target, longAnswer);
            // Rerolls until the answer fits the case. A long answer needs 15 tiles or more and a
            // short one 1 to 14; for example, 8 tiles with longAnswer true gives 8 < 15, so a bomb
            // is dropped and the next target is tried.
            if (answer.Count < (longAnswer ? 15 : 1) || answer.Count >= 15 && !longAnswer)
            {
                answer = null;
                Scenes.Click(Drop(gm.bombBooster, Vector3.zero));
            }
        }
        answer.ForEach(Scenes.Click);
        Engine.Frame();
        // A gift shows as any object tagged Booster after the refill frame.
        Assert.Equal(gift, GameObject.FindGameObjectsWithTag("Booster").Length > 0);
    }
}
