/*
 * Mission card comparing the star total stored under NOMBRE_TOTAL_NJOUM with starTarget: once
 * reached it grants its booster reward once per object name and draws a full bar; otherwise
 * halfInit draws the partial progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarMission : MonoBehaviour {
    public int starTarget;
    public int rewardAmount;
    public string rewardType;

    // Use this for initialization
    void Start () {

        // A missing key reads as 0.
        var nbObt = PlayerPrefs.GetInt("NOMBRE_TOTAL_NJOUM");
        if (nbObt >= starTarget)
        {
            if (!PlayerPrefs.HasKey("REWARED_" + gameObject.name))
            {
                PlayerPrefs.SetInt("REWARED_" + gameObject.name, 1);
                VariableManager.instance.addBoosterNumber(rewardType, rewardAmount);
            }
            init();
        } else
        {
            halfInit(nbObt);
        }
    }

    private void init()
    {
        Transform barTransform = transform.Find("ProgressBar/Bar");
        Vector2 sizeDelta = barTransform.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.x = 253f;
        barTransform.GetComponent<RectTransform>().sizeDelta = sizeDelta;
        Vector3 pos = barTransform.localPosition;
		// -24 = -150.5 + 253 / 2, the position halfInit gives at 100%.
		pos.x = -24f;
        barTransform.localPosition = pos;
        Transform tick = transform.Find("BonusItem/Tick");
        tick.gameObject.SetActive(true);
        Transform percentText = transform.Find("ProgressBar/PercentText");
        percentText.gameObject.GetComponent<Text>().text = "100%";
    }

    /// <summary>
    /// Scales the bar to the fraction reached while keeping its left edge at -150.5: 4 of 10 stars
    /// give width 101.2, x = -150.5 + 50.6 = -99.9 and label 40%. At or below 6% the bar keeps its
    /// scene size, but the label still updates.
    /// </summary>
    private void halfInit(int nbObt)
    {
        float percent = ((float)nbObt) / ((float)starTarget);
        if (percent > 0.06)
        {
            var progressBar = transform.Find("ProgressBar/Bar");
            Vector2 sizeDelta = progressBar.GetComponent<RectTransform>().sizeDelta;
            sizeDelta.x = 253f * percent;
            progressBar.GetComponent<RectTransform>().sizeDelta = sizeDelta;
            Vector3 pos = progressBar.localPosition;
            pos.x = ((-150.5f) + (253f * percent / 2));

            progressBar.localPosition = pos;
        }
        var percentText = transform.Find("ProgressBar/PercentText");
        // The cast truncates, so 0.999 shows 99%.
        percentText.gameObject.GetComponent<Text>().text = ((int)(percent * 100)).ToString() + "%";
    }

}
