/*
 * When the random bonus is used, it adds one to the USE_NUMBERCollector 2 counter, asks
 * GameManager for a bonus here, then removes itself at the end of the frame.
 */
using UnityEngine;

public class random_bonus : MonoBehaviour {

	public void make_random_bonus() {
		string mission = "Collector 2";
		if (PlayerPrefs.HasKey ("USE_NUMBER" + mission)) {
			int num = PlayerPrefs.GetInt("USE_NUMBER" + mission)+1;
			PlayerPrefs.SetInt("USE_NUMBER" + mission,num);
		} else {
			PlayerPrefs.SetInt("USE_NUMBER" + mission,1);
		}
		GameManager.instance.random_bonus(transform.localPosition);
		Destroy (gameObject);
	}
}
