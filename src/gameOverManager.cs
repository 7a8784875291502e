/*
 * Refreshes the last and best scores each time the panel is enabled, then saves PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverManager : MonoBehaviour {
	public Text score;
	public Text bestScore;
	void OnEnable(){
		score.text = ScoreManager.GetLastScore().ToString();
		bestScore.text = ScoreManager.GetBestScore ().ToString();	
		PlayerPrefs.Save();
	}
}
