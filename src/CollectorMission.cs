/*
 * Shows a mission's progress bar from a use count kept in PlayerPrefs under a key built from this
 * object's name, and grants a booster reward once the count reaches the target. Start sends
 * complete missions to init and partial ones to halfInit. With no stored count it returns early,
 * leaving the UI as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectorMission : MonoBehaviour {
    public int rewardAmount;
    public string rewardType;
    public int target;

	void Start () 
	{

		if (PlayerPrefs.HasKey ("USE_NUMBER" + gameObject.name) == false) 
		{
			return;
		}

		int currentProgress=PlayerPrefs.GetInt ("USE_NUMBER" + gameObject.name);

		if(target<=currentProgress)
		{
			// The REWARED_ flag is keyed by object name and persists across sessions, so the
			// booster is added once; later loads only redraw the full bar.
			if(!PlayerPrefs.HasKey("REWARED_" + gameObject.name))
			{
				PlayerPrefs.SetInt("REWARED_" + gameObject.name,1);
				VariableManager.instance.addBoosterNumber(rewardType,rewardAmount);
			}
		init();
		}
		else
		{
			halfInit();
		}
	

	}

	void init()
	{
		Transform progressBar = transform.Find ("ProgressBar/Bar");
		Vector2 size = progressBar.GetComponent<RectTransform> ().sizeDelta;
		// Full progress is drawn as width 253 at x -24, which matches halfInit's formula at ratio
		// 1: -150.5 + 126.5 = -24.
		size.x = 253f;
		progressBar.GetComponent<RectTransform> ().sizeDelta = size;

		// change position
		Vector3 pos = progressBar.localPosition;
		pos.x = -24;
		progressBar.localPosition = pos;
		

		// make visible check
		Transform tick = transform.Find ("BonusItem/Tick");
		tick.gameObject.SetActive (true);
		

		// Change percentage
		Transform percentText = transform.Find ("ProgressBar/PercentText");
		percentText.gameObject.GetComponent<Text> ().text = "100%";
	}

	void halfInit()
	{
		int currentProgress=PlayerPrefs.GetInt ("USE_NUMBER" + gameObject.name);
		float ratio = (float)currentProgress / (float)target;

		// At a ratio of 0.06 or below, the bar keeps its default size and position, but the text
		// still updates. For example, 3 of 10 gives width 75.9, x -112.55 and "30%".
		if (ratio > 0.06f) 
		{
			// change width
			Transform progressBar = transform.Find ("ProgressBar/Bar");
			Vector2 size = progressBar.GetComponent<RectTransform> ().sizeDelta;
			size.x = 253f * ratio;
			progressBar.GetComponent<RectTransform> ().sizeDelta = size;
			
			// change position
			Vector3 pos = progressBar.localPosition;
			pos.x = -150.5f + (253f/2f) * ratio;
			progressBar.localPosition = pos;
		}
		
		
		
		// Change percentage
		Transform percentText = transform.Find ("ProgressBar/PercentText");
		// The int cast truncates, so 2 of 3 shows "66%".
		percentText.gameObject.GetComponent<Text> ().text = ((int)(ratio * 100)).ToString() + "%";
	}
}
