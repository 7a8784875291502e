/*
 * Tests choosing boosters in the level popup opened from the map, driving it with Scenes.Click and
 * Engine.Frame. The popup's state is read from its named children, and the choice is read from
 * VariableManager and the stored counts in PlayerPrefs. The counts are set before the map loads,
 * so the popup shows them when it opens.
 */
using Ricimi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoosterChoiceTests : LevelTest
{
    /// <summary>
    /// Clicks the first object tagged Level and runs one frame so the popup opens, then returns the
    /// popup as the parent of the first object tagged Play.
    /// </summary>
    private static Transform OpenPopup()
    {
        Scenes.Click(GameObject.FindGameObjectsWithTag("Level")[0]);
        Engine.Frame();
        return GameObject.FindGameObjectsWithTag("Play")[0].transform.parent;
    }

    // Job 4: the popup's boosters toggle the choice and the shown count, one with none left is
    // disabled, closing clears the choice, and a chosen booster drops at the start and is used up.
    [Fact]
    public void ChosenBoostersDropAtTheStartAndAreUsedUp()
    {
        PlayerPrefs.SetInt("BombsBoosterNumber", 2);
        PlayerPrefs.SetInt("HintBoosterNumber", 1);
        // One entry in the form StartLevel writes for the first unlocked level, so the map has a
        // level to open.
        PlayerPrefs.SetString("levelSetup", "00O0");
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.Map);
        Engine.Frame();
        Transform popup = OpenPopup();
        GameObject bomb = popup.Find("Booster bomb").gameObject, time = popup.Find("Booster time").gameObject;
        Text bombCount = bomb.GetComponentInChildren<Text>();
        Assert.Equal("x2", bombCount.text);
        // No count was stored for the time booster, so it reads as 0: the button is not
        // interactable, the mask shows and the badge is hidden.
        Assert.False(time.GetComponent<AnimatedButton>().interactable);
        Assert.True(time.transform.Find("Mask").gameObject.activeSelf);
        Assert.False(time.transform.Find("Badge").gameObject.activeSelf);

        Scenes.Click(bomb);
        // Choosing a booster shows one fewer (x2 becomes x1), and a second click gives it back.
        Assert.Equal("x1", bombCount.text);
        Assert.True(bomb.transform.Find("Check").gameObject.activeSelf);
        Assert.True(VariableManager.instance.boosterInUse("bomb"));
        Scenes.Click(bomb);
        Assert.Equal("x2", bombCount.text);
        Assert.False(VariableManager.instance.boosterInUse("bomb"));
        // The bomb is chosen again so that the close below has a choice to clear; the time
        // booster, having none, stays unchosen when clicked.
        Scenes.Click(bomb);
        Scenes.Click(time);
        Assert.False(VariableManager.instance.boosterInUse("time"));

        Scenes.Click(popup.Find("CloseButton").gameObject);
        Assert.False(VariableManager.instance.boosterInUse("bomb"));
        // The choice clears at once on close, but the popup hides only after its close runs; 0.6 s
        // is 30 frames of 0.02 s.
        Run(0.6f);
        Assert.False(popup.gameObject.activeSelf);

        popup = OpenPopup();
        Scenes.Click(popup.Find("Booster bomb").gameObject);
        Scenes.Click(popup.Find("Booster hint").gameObject);
        // Bomb and hint were chosen, so two objects tagged Booster drop. The counts fall from 2 to
        // 1 and from 1 to 0, and both choices are cleared once used.
        Scenes.Click(popup.Find("PlayButton").gameObject);
        Engine.Frame();
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Booster").Length);
        Assert.Equal(1, PlayerPrefs.GetInt("BombsBoosterNumber"));
        Assert.Equal(0, PlayerPrefs.GetInt("HintBoosterNumber"));
        Assert.False(VariableManager.instance.boosterInUse("bomb"));
        Assert.False(VariableManager.instance.boosterInUse("hint"));
    }
}
