/*
 * Mission card completed when a PlayerPrefs key "MISSION_" plus the object name exists; on first
 * completion it grants its booster reward once, keyed on the object name, then shows the card as
 * full.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LuckyMission : MonoBehaviour
{
    public int rewardAmount;
    public string rewardType;

    void Start()
    {
        if (PlayerPrefs.HasKey("MISSION_" + gameObject.name))
        {
            if (!PlayerPrefs.HasKey("REWARED_" + gameObject.name))
            {
                PlayerPrefs.SetInt("REWARED_" + gameObject.name, 1);
                VariableManager.instance.addBoosterNumber(rewardType, rewardAmount);
            }
            init();
        }
    }

    /// <summary>
    /// Shows label 100%, bar 253 wide and tick on; unlike the star and power cards, the bar is not
    /// repositioned here.
    /// </summary>
    private void init()
    {
        Transform percentText = transform.Find("ProgressBar/PercentText");
        percentText.gameObject.GetComponent<Text>().text = "100%";
        Transform barTransform = transform.Find("ProgressBar/Bar");
        Vector2 sizeDelta = barTransform.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.x = 253f;
        barTransform.GetComponent<RectTransform>().sizeDelta = sizeDelta;
        Transform tick = transform.Find("BonusItem/Tick");
        tick.gameObject.SetActive(true);

    }

}
