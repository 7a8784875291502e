/*
 * Fakes the last spin time in PlayerPrefs, then drives the spin opener and the wheel to check the
 * 24 h lock, its countdown, the prize of the slice landed on and the restarted wait.
 */
using System;
using Ricimi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpinWheelTests : GameTest
{
    /// <summary>
    /// The time is stored as DateTime.ToBinary written as text under the lastDateSaved key.
    /// </summary>
    private static void SetLastSpin(TimeSpan ago) =>
        PlayerPrefs.SetString("lastDateSaved", DateTime.Now.Subtract(ago).ToBinary().ToString());

    // Job 11: the daily spin is locked with a countdown for 24 h, then a spin adds the prize of the
    // slice it lands on and restarts the wait.
    [Fact]
    public void DailySpinLocksForADayAndGivesTheSlicePrize()
    {
        SetLastSpin(TimeSpan.FromHours(2));
        new GameObject("VariableManager").AddComponent<VariableManager>();
        new GameObject("DateMaster").AddComponent<DateMaster>();
        GameObject wheelPopup = Scenes.Make("SpinPopup", null, false);
        SpinWheel wheel = Scenes.SpinWheel(wheelPopup.transform);
        spinWheelHandler handler = wheel.GetComponent<spinWheelHandler>();
        GameObject opener = new GameObject("SpinOpener");
        Scenes.Label("Text", opener.transform);
        opener.AddComponent<AnimatedButton>().onClick.AddListener(() => wheelPopup.SetActive(true));
        opener.AddComponent<spinPopUpHandler>();
        Engine.Frame();

        // Two hours after the last spin about 22 h remain, shown as 21:59 followed by the seconds.
        Assert.StartsWith("21:59:", opener.GetComponentInChildren<Text>().text);
        Scenes.Click(opener);
        Assert.False(wheelPopup.activeSelf);

        SetLastSpin(TimeSpan.FromDays(1));
        // Once a full day has passed, waiting over a second lets the label switch to spin.
        Run(1.1f);
        Assert.Equal("spin", opener.GetComponentInChildren<Text>().text);
        Scenes.Click(opener);
        Assert.True(wheelPopup.activeSelf);

        int bomb = VariableManager.instance.getBoosterNumber("bomb");
        int time = VariableManager.instance.getBoosterNumber("time");
        int hint = VariableManager.instance.getBoosterNumber("hint");
        Scenes.Click(wheelPopup.transform.Find("SpinButton").gameObject);
        RunUntil(() => handler.continueButton.activeSelf, 5);
        Assert.False(handler.wheel.activeSelf);
        // The wheel has eight 45° slices, so an angle of 100° gives slice 2, which must add 5
        // hints.
        int slice = (int)wheel.transform.eulerAngles.z % 360 / 45;
        int[][] prizes = { new[] { 3, 0, 0 }, new[] { 0, 1, 0 }, new[] { 0, 0, 5 }, new[] { 0, 2, 0 }, new[] { 0, 0, 1 }, null, new[] { 1, 0, 0 }, new[] { 0, 2, 0 } };
        int[] gained = { VariableManager.instance.getBoosterNumber("bomb") - bomb, VariableManager.instance.getBoosterNumber("time") - time, VariableManager.instance.getBoosterNumber("hint") - hint };
        // Slice 5's time prize may be anything from 1 to 3, so only its range is checked.
        if (slice == 5) Assert.InRange(gained[1], 1, 3);
        else Assert.Equal(prizes[slice], gained);

        Run(1.1f);
        // A wait period under a minute and a countdown back at 23:59 both show that the wait
        // started afresh at the spin.
        Assert.True(DateMaster.instance.getWaitPeriod() < TimeSpan.FromMinutes(1));
        Assert.StartsWith("23:59:", opener.GetComponentInChildren<Text>().text);
        Assert.False(opener.GetComponent<AnimatedButton>().interactable);
    }
}
