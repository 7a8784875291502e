/*
 * Sets mission progress in PlayerPrefs and VariableManager, builds mission panels in code, and
 * checks each panel's bar, percent and tick and the boosters it grants.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : GameTest
{
    public MissionTests()
    {
        // Each test gets a fresh VariableManager, which the missions read stars and boosters from
        // and write their rewards to.
        new GameObject("VariableManager").AddComponent<VariableManager>();
    }

    /// <summary>
    /// The panel stays inactive while its children are built and set fills in the mission's fields,
    /// so the component starts only once its target and reward are in place.
    /// </summary>
    private static GameObject Panel<T>(string name, Action<T> set) where T : MonoBehaviour, new()
    {
        GameObject panel = Scenes.Make(name, null, false);
        Transform bar = Scenes.Make("ProgressBar", panel.transform).transform;
        ((RectTransform)Scenes.Make("Bar", bar).transform).sizeDelta = new Vector2(10, 30);
        Scenes.Label("PercentText", bar, "0%");
        // The tick starts hidden, so an active tick later means the mission marked itself done.
        Scenes.Make("Tick", Scenes.Make("BonusItem", panel.transform).transform, false);
        set(panel.AddComponent<T>());
        panel.SetActive(true);
        return panel;
    }

    private static void AssertProgress(GameObject panel, float width, float x, string percent, bool tick)
    {
        Transform bar = panel.transform.Find("ProgressBar/Bar");
        Assert.Equal(width, ((RectTransform)bar).sizeDelta.x, 3);
        Assert.Equal(x, bar.localPosition.x, 3);
        Assert.Equal(percent, panel.transform.Find("ProgressBar/PercentText").GetComponent<Text>().text);
        Assert.Equal(tick, panel.transform.Find("BonusItem/Tick").gameObject.activeSelf);
    }

    // Job 10: collector and star missions show part progress as bar width, position and percent.
    [Fact]
    public void MissionsShowPartProgress()
    {
        // 5 of 10 numbers used gives 50%, and 10 of 40 stars gives 25%.
        PlayerPrefs.SetInt("USE_NUMBERCollector 3", 5);
        PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", 10);
        GameObject collector = Panel<CollectorMission>("Collector 3", m => { m.target = 10; m.rewardType = "bomb"; m.rewardAmount = 2; });
        GameObject stars = Panel<StarMission>("Stars 1", m => { m.starTarget = 40; m.rewardType = "hint"; m.rewardAmount = 2; });
        Engine.Frame();
        // The full width is 253, so 50% gives 126.5 and 25% gives 63.25; both x values equal width
        // / 2 − 150.5, which keeps the bar's left end in one place.
        AssertProgress(collector, 126.5f, -87.25f, "50%", false);
        AssertProgress(stars, 63.25f, -118.875f, "25%", false);
        // Unfinished missions grant nothing.
        Assert.Equal(0, VariableManager.instance.getBoosterNumber("bomb"));
        Assert.Equal(0, VariableManager.instance.getBoosterNumber("hint"));
    }

    // Job 10: each reached mission shows the full bar and the tick and grants its reward once only;
    // the mission window opens.
    [Fact]
    public void ReachedMissionsRewardOnce()
    {
        // Each value meets its mission: 10 used of 10, 40 stars of 40, the Lucky flag set, a King
        // best of 600 against a target of 500, and 3 stars on level 3.
        PlayerPrefs.SetInt("USE_NUMBERCollector 3", 10);
        PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", 40);
        PlayerPrefs.SetInt("MISSION_Lucky 1", 1);
        PlayerPrefs.SetInt("MATH_BEST_SCORE_KING_MODE", 600);
        VariableManager.instance.setLevelAndStars(3, 3);
        // The panels are built twice over the same prefs, and the same booster totals after the
        // second pass show that rewards are granted only once.
        for (int shown = 0; shown < 2; shown++)
        {
            GameObject window = Scenes.Make("Missions", null, false);
            GameObject opener = new GameObject("MissionButton");
            opener.AddComponent<openMissionWindow>().window = window;
            opener.GetComponent<openMissionWindow>().openWindow();
            Assert.True(window.activeSelf);
            GameObject[] panels =
            {
                Panel<CollectorMission>("Collector 3", m => { m.target = 10; m.rewardType = "bomb"; m.rewardAmount = 2; }),
                Panel<StarMission>("Stars 1", m => { m.starTarget = 40; m.rewardType = "time"; m.rewardAmount = 3; }),
                Panel<PowerMission>("Power 1", m => { m.level = 3; m.rewardType = "hint"; m.rewardAmount = 4; }),
                Panel<LuckyMission>("Lucky 1", m => { m.rewardType = "bomb"; m.rewardAmount = 5; }),
                Panel<KingModeMission>("King 1", m => { m.scoreTarget = 500; m.rewardType = "time"; m.rewardAmount = 6; }),
            };
            Engine.Frame();
            foreach (GameObject panel in panels)
            {
                Assert.Equal("100%", panel.transform.Find("ProgressBar/PercentText").GetComponent<Text>().text);
                Assert.Equal(253f, ((RectTransform)panel.transform.Find("ProgressBar/Bar")).sizeDelta.x);
                Assert.True(panel.transform.Find("BonusItem/Tick").gameObject.activeSelf);
            }
            // Bombs come to 2 + 5 from the collector and lucky missions, time to 3 + 6 from the
            // star and King missions, and hints to 4 from the power mission.
            Assert.Equal(7, VariableManager.instance.getBoosterNumber("bomb"));
            Assert.Equal(9, VariableManager.instance.getBoosterNumber("time"));
            Assert.Equal(4, VariableManager.instance.getBoosterNumber("hint"));
        }
    }
}
