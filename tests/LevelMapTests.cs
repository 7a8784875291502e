/*
 * Loads the level map with a stored progress string, then checks the buttons it builds, the scroll
 * position, the stars passed to VariableManager and the popup a click opens.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelMapTests : LevelTest
{
    /// <summary>
    /// Relies on the tagged buttons coming back in level order, so level n is element n − 1.
    /// </summary>
    private static Transform Button(int level) => GameObject.FindGameObjectsWithTag("Level")[level - 1].transform;

    // Job 9: the map shows the stored levels with their stars, every 9th pink, scrolls to the last
    // one, tells VariableManager the stars, and a click opens the level's popup with its target.
    [Fact]
    public void MapShowsUnlockedLevelsAndOpensTheirPopups()
    {
        // Ten entries unlock levels 1 to 10; entries 00 and 08 carry 3 and 2 stars, and levels 1
        // and 9 match them below.
        PlayerPrefs.SetString("levelSetup", "00O3|01O2|02O1|03O0|04O0|05O0|06O0|07O0|08O2|09O0");
        SceneManager.LoadScene(Scenes.Map);
        Engine.Frame();
        AssertButtons();
        Assert.Equal(0.09f, GameObject.FindGameObjectsWithTag("Level")[0].transform.parent.parent.parent.parent.parent.GetComponent<ScrollRect>().verticalNormalizedPosition, 4);
        Assert.Equal(3, VariableManager.instance.getLevelAndStars(1));
        Assert.Equal(2, VariableManager.instance.getLevelAndStars(9));

        // Level 11 is locked, so its click must open no popup, which shows as no object tagged
        // Play.
        Scenes.Click(Button(11).gameObject);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Play"));
        Scenes.Click(Button(3).gameObject);
        Engine.Frame();
        Transform popup = GameObject.FindGameObjectsWithTag("Play")[0].transform.parent;
        Assert.Equal(3, VariableManager.instance.getLevelToPlay());
        Assert.Equal("Score Target : 1500", popup.Find("ScoreTarget").GetComponent<Text>().text);
        Assert.False(popup.Find("SurvivalInfo").gameObject.activeSelf);

        Scenes.Click(popup.Find("CloseButton").gameObject);
        // The wait lets the closed popup finish before the next click.
        Run(0.6f);
        Scenes.Click(Button(2).gameObject);
        Engine.Frame();
        popup = GameObject.FindGameObjectsWithTag("Play")[0].transform.parent;
        // Level 2, the survival level, shows the survival info that level 3 kept hidden.
        Assert.True(popup.Find("SurvivalInfo").gameObject.activeSelf);
    }

    private static void AssertButtons()
    {
        for (int level = 1; level <= 11; level++)
        {
            Transform button = Button(level);
            if (level == 11)
            {
                // A locked button has only two children, so the text, sprite and star checks below
                // do not apply to it.
                Assert.Equal(2, button.childCount);
                continue;
            }
            Assert.Equal(level.ToString(), button.GetChild(2).GetComponent<Text>().text);
            Assert.Equal(level == 9 ? "pink" : "blue", button.GetChild(1).GetComponent<Image>().sprite.name);
            Transform stars = button.GetChild(3).GetChild(2);
            int lit = 0;
            // A star counts as lit when its Image has a sprite.
            for (int i = 0; i < 3; i++) lit += stars.GetChild(i).GetComponent<Image>().sprite != null ? 1 : 0;
            Assert.Equal(VariableManager.instance.getLevelAndStars(level), lit);
        }
    }
}
