/*
 * Mission card completed once the best normal-mode score reaches scoreTarget. On start it grants
 * rewardAmount of rewardType once, guarded by a PlayerPrefs flag keyed on the object's name, then
 * draws the card as finished; below the target the card stays as laid out in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KingModeMission : MonoBehaviour {

    public int scoreTarget;
    public int rewardAmount;
    public string rewardType;

    // Use this for initialization
    void Start () {
        if (scoreTarget <= ScoreManager.GetBestScoreNormal() )
        {
            // The name-keyed flag keeps the reward one-time across scene loads; an object with
            // another name gets its own flag.
            if (!PlayerPrefs.HasKey("REWARED_" + gameObject.name))
            {
                PlayerPrefs.SetInt("REWARED_" + gameObject.name, 1);
                VariableManager.instance.addBoosterNumber(rewardType, rewardAmount);
            }
            init();
        }
         

    }

    /// <summary>
    /// Finished look: bar at the full 253 width, tick shown, 100% label; the child paths must exist
    /// under this object.
    /// </summary>
    private void init()
    {
        Transform barTransform = transform.Find("ProgressBar/Bar");
        Vector2 sizeDelta = barTransform.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.x = 253f;
        barTransform.GetComponent<RectTransform>().sizeDelta = sizeDelta;
        Transform tick = transform.Find("BonusItem/Tick");
        tick.gameObject.SetActive(true);
        Transform percentText = transform.Find("ProgressBar/PercentText");
        percentText.gameObject.GetComponent<Text>().text = "100%";
    }

}
