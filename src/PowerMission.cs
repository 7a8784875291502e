/*
 * Mission card completed by earning 3 stars on its configured level: it grants its booster reward
 * once per object name, then shows a full bar, the tick and 100%.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

    public class PowerMission : MonoBehaviour {

        public int level;
        public int rewardAmount;
        public string rewardType;

        // Use this for initialization
        void Start() {

          

            if (VariableManager.instance.getLevelAndStars(level) == 3)
                {
                if (!PlayerPrefs.HasKey("REWARED_" + gameObject.name))
                    {
                    PlayerPrefs.SetInt("REWARED_" + gameObject.name, 1);
                    VariableManager.instance.addBoosterNumber(rewardType, rewardAmount);
                }
                    init();

                }
            

        }

        private void init()
        {
            Transform barTransform = transform.Find("ProgressBar/Bar");
            Vector2 sizeDelta = barTransform.GetComponent<RectTransform>().sizeDelta;
            sizeDelta.x = 253f;
            barTransform.GetComponent<RectTransform>().sizeDelta = sizeDelta;
            // Same position StarMission computes for a full bar: -150.5 + 253 / 2 = -24.
            Vector3 pos = barTransform.localPosition;
            pos.x = -24f;
            barTransform.localPosition = pos;
            Transform tick = transform.Find("BonusItem/Tick");
            tick.gameObject.SetActive(true);
            Transform percentText = transform.Find("ProgressBar/PercentText");
            percentText.gameObject.GetComponent<Text>().text = "100%";
        }

    }
