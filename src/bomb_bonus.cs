/*
 * When the bomb bonus is used, it adds one to the USE_NUMBERCollector 3 counter, asks GameManager
 * to explode at this position, then removes itself at once.
 */
using UnityEngine;

public class bomb_bonus : MonoBehaviour {
	public void exploser_la_bombe(){
		string mission = "Collector 3";
		if (PlayerPrefs.HasKey ("USE_NUMBER" + mission)) {
			int num = PlayerPrefs.GetInt("USE_NUMBER" + mission)+1;
			PlayerPrefs.SetInt("USE_NUMBER" + mission,num);
		} else {
			PlayerPrefs.SetInt("USE_NUMBER" + mission,1);
		}
		GameManager.instance.exploser_la_bombe (transform.localPosition);
		DestroyImmediate (gameObject);
	}
}
