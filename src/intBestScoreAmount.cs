/*
 * Shows the best score from ScoreManager once on start, after a fixed label.
 */
using UnityEngine;
using UnityEngine.UI;

public class intBestScoreAmount : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string bestScore= ScoreManager.GetBestScore().ToString();
		GetComponent<Text>().text = "Best Score : "+ bestScore;
	}
}
