/*
 * When the hint bonus is used, it adds one to the USE_NUMBERCollector 5 counter, asks GameManager
 * for a hint, then removes itself at once.
 */
using UnityEngine;

public class hintBonus : MonoBehaviour {
	public void give_player_hint() {
		string mission = "Collector 5";
		if (PlayerPrefs.HasKey ("USE_NUMBER" + mission)) {
			int num = PlayerPrefs.GetInt("USE_NUMBER" + mission)+1;
			PlayerPrefs.SetInt("USE_NUMBER" + mission,num);
		} else {
			PlayerPrefs.SetInt("USE_NUMBER" + mission,1);
		}
		GameManager.instance.give_player_hint ();
		DestroyImmediate (gameObject);
	}
}
