/*
 * Measures the time since a moment stored in PlayerPrefs and refreshes that span every second for
 * getWaitPeriod. setLastDateSaved moves the stored moment to now.
 */
using UnityEngine;
using System.Collections;
using System;

public class DateMaster : MonoBehaviour {

    public static DateMaster instance;
    System.TimeSpan waitPeriod;

    void Awake () {
        if(instance==null) {
            instance = this;
        } else {
            // This removes only the duplicate component, and the rest of Awake still runs.
            Destroy(this);
        }
        if (!PlayerPrefs.HasKey("lastDateSaved")) {
            // On the first run, the stored moment is set one day back, so the first span is about
            // 24 hours.
            System.DateTime previousDate = System.DateTime.Now.AddDays(-1);
            PlayerPrefs.SetString("lastDateSaved",previousDate.ToBinary().ToString());
        }

        checkDateDifference();
        StartCoroutine("checkDateDifferenceRoutine");
	}

    IEnumerator checkDateDifferenceRoutine() {
        while(true) {
            yield return new WaitForSeconds(1);
            checkDateDifference();
        }
    }

    public void setLastDateSaved() {
        PlayerPrefs.SetString("lastDateSaved",System.DateTime.Now.ToBinary().ToString());
    }

    public TimeSpan getWaitPeriod() {
        return waitPeriod;
    }

    private void checkDateDifference() {
        System.DateTime currentDate = System.DateTime.Now;
        // The stored text is DateTime.ToBinary output, so it is parsed to a long and restored with
        // FromBinary.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("lastDateSaved"));
        System.DateTime oldDate = System.DateTime.FromBinary(temp);
        waitPeriod = currentDate.Subtract(oldDate);
    }
}
