/*
 * Builds the Normal/Kids difficulty toggle pair in code and presses each toggle, then follows the
 * stored kids flag into the kids mark, the toggles' starting state and a full King mode game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class KidsModeTests : LevelTest
{
    /// <summary>
    /// Child 0 is Normal and child 1 is Kids, and the group manager sits on the parent above both.
    /// </summary>
    private static Transform Toggles()
    {
        Transform group = new GameObject("Difficulty").transform;
        foreach (string name in new[] { "Normal", "Kids" })
        {
            GameObject toggle = Scenes.Make(name, group);
            toggle.AddComponent<Toggle>();
            toggle.AddComponent<kingModeDifficulty>();
        }
        group.gameObject.AddComponent<toggleGroupManager>();
        return group;
    }

    private static void Choose(Transform toggle)
    {
        toggle.GetComponent<Toggle>().isOn = true;
        // isOn is set before pressed() so the handler sees the toggle already chosen.
        toggle.GetComponent<kingModeDifficulty>().pressed();
    }

    // Job 8: the Kids toggle stores kids mode and unlocks its warning message once, the other toggle
    // stores normal mode, the toggles show the stored choice, the kids mark stays only in kids mode,
    // and King mode then gives 35 s, builds a target from a lone tile and keeps its own best score.
    [Fact]
    public void KidsSettingIsStoredShownAndGivesKingModeMoreTime()
    {
        Transform group = Toggles();
        Choose(group.GetChild(1));
        // The second press checks that the warning is unlocked and counted only once, so the
        // new-message count stays at 1.
        Choose(group.GetChild(1));
        Assert.Equal(1, PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED"));
        Assert.Equal(0, PlayerPrefs.GetInt("MESSAGE_LOCK_LEVELWarning Easy selected"));
        Assert.Equal(1, PlayerPrefs.GetInt("NOMBRE_OF_NEW_MESSAGES"));
        Choose(group.GetChild(0));
        Assert.Equal(0, PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED"));
        GameObject mark = new GameObject("KidsMark");
        mark.AddComponent<kingModeEasyDetector>();
        Engine.Frame();
        // Unity's == reports a destroyed object as null, so this shows the mark removed itself
        // outside kids mode.
        Assert.True(mark == null);

        // The flag is stored before the new toggles and mark are made, so they read kids mode when
        // they start.
        PlayerPrefs.SetInt("KING_KIDS_MODE_ACTIVATED", 1);
        group = Toggles();
        mark = new GameObject("KidsMark");
        mark.AddComponent<kingModeEasyDetector>();
        Engine.Frame();
        Assert.True(group.GetChild(1).GetComponent<Toggle>().isOn);
        Assert.False(group.GetChild(0).GetComponent<Toggle>().isOn);
        Assert.True(mark != null);

        SceneManager.LoadScene(Scenes.King);
        RunUntil(() => GameManager.instance != null && GameManager.instance.clockText.text != "", 2);
        // As with the 15 s refill that shows 0:14 in King mode, the first text shown is one second
        // under the 35 s.
        Assert.Equal("0:34", GameManager.instance.clockText.text);
        RunUntil(() => int.TryParse(GameManager.instance.targetNumberText.text, out _), 5);
        GameObject[] tiles = GameObject.FindGameObjectsWithTag("Number");
        for (int i = 1; i < tiles.Length; i++) Object.DestroyImmediate(tiles[i]);
        // With one tile left, a bomb far off the board at (5000, 5000) leads to a new target,
        // which must be that tile's own number.
        GameManager.instance.exploser_la_bombe(new Vector3(5000, 5000, 0));
        Assert.Equal(tiles[0].GetComponentInChildren<Text>().text, GameManager.instance.targetNumberText.text);
        RunUntil(() => Player.Ended, 40);
        Assert.True(PlayerPrefs.HasKey("MATH_BEST_SCORE_KING_MODE_KIDS"));
        Assert.False(PlayerPrefs.HasKey("MATH_BEST_SCORE_KING_MODE"));
    }
}
