using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SurvivalTests : LevelTest
{
    // Job 2: level 2 starts with 9 rows: its block is laid, the stars bar is removed, targets use 1
    // to 4 tiles, and time up always wins with stars by the tiles left.
    [Fact]
    public void SurvivalLevelLaysItsBlockAndAlwaysWins()
    {
        GameManager gm = StartLevel(2, 2);
        Assert.True(GameObject.FindGameObjectsWithTag("Number").Length >= 72);
        Engine.Frame();
        Assert.True(gm.scoreProgressBar == null);
        Assert.All(gm.stars, star => Assert.True(star == null));
        for (int i = 0; i < 5; i++)
        {
            Assert.InRange(Field<List<int>>(gm, "hintList").Count, 1, 4);
            Assert.True(Player.Answer());
            Engine.Frame();
        }
        int left = 0;
        while (!Player.Ended)
        {
            left = GameObject.FindGameObjectsWithTag("Number").Length;
            Engine.Frame();
        }
        int stars = left < 64 ? 3 : left < 80 ? 2 : 1;
        Assert.True(MenuManager.instance.winCanvas.activeSelf);
        Assert.Equal(stars, VariableManager.instance.getEtoiles());
        Assert.Equal("00O0|01O" + stars + "|02O0", PlayerPrefs.GetString("levelSetup"));
    }
}
