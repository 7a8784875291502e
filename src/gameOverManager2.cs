/*
 * Fills the end-of-level panel each time it is enabled and updates per-level progress keys,
 * reading results from VariableManager, which must be set first. A win shows the score, target and
 * stars, and a loss adds one to the level's trial counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameOverManager2 : MonoBehaviour {
	public Text score;
	public Text Target;
	public GameObject[] stars;
	public GameObject [] unusedGos;
	public GameObject YouLoseText;
	public GameObject spinButton;
	public GameObject nextLevelButton;
	void OnEnable(){

		if (VariableManager.instance.getWin ()) {
			score.text = VariableManager.instance.getLastScore ().ToString();
			int etoiles = VariableManager.instance.getEtoiles();
			// Shines one star per star earned: 3 stars lights stars[0] to stars[2].
			for (int i = 0; i < etoiles; i++) {
				stars[i].GetComponent<shineStar>().Shine();
			}
			if (VariableManager.instance.getSurvivalMode()){
				Target.text = "       --";
			} else {
				Target.text = VariableManager.instance.getTargetScore ().ToString();
			}
			// Levels 9, 18, 27 and so on show the spin button while that level's
			// ALREADY_TAKEN_BONUS_LEVEL key is absent.
			if (VariableManager.instance.getLevelToPlay() % 9 == 0 && !PlayerPrefs.HasKey ("ALREADY_TAKEN_BONUS_LEVEL"+VariableManager.instance.getLevelToPlay().ToString())) {
				spinButton.SetActive(true);
				nextLevelButton.SetActive(false);
			} 
			// -1 marks the level as won. The loss branch treats -1 like a missing key and restarts
			// the count at 1.
			PlayerPrefs.SetInt("NUMBER_TRIAL_LEVEL"+VariableManager.instance.getLevelToPlay(),-1);
			if (!PlayerPrefs.HasKey("MISSION_Party 1") && VariableManager.instance.getLevelToPlay()==100){
				PlayerPrefs.SetInt("MISSION_Party 1",1);
			}
			// From level 5 on, unlocks the review message once: lock value 0 marks it unread, and
			// the new-message count goes up by one.
			if (VariableManager.instance.getLevelToPlay ()>4) {
				string name = "Review Request";
				if (!PlayerPrefs.HasKey("MESSAGE_LOCK_LEVEL"+name)){
					PlayerPrefs.SetInt("MESSAGE_LOCK_LEVEL"+name,0);
					if (PlayerPrefs.HasKey ("NOMBRE_OF_NEW_MESSAGES")) {
						int messageNumbers = PlayerPrefs.GetInt ("NOMBRE_OF_NEW_MESSAGES") + 1;
						PlayerPrefs.SetInt ("NOMBRE_OF_NEW_MESSAGES",messageNumbers);	
					} else {
						PlayerPrefs.SetInt ("NOMBRE_OF_NEW_MESSAGES",1);	
					}
					
				}
			}
		} else {
			// This is true in survival mode or when time is not up; then the score rows are
			// removed and the lose text moves to y = -25. A timed loss keeps the rows and shows
			// score against target.
			if (VariableManager.instance.getSurvivalMode ()||(!VariableManager.instance.getSurvivalMode()&&!VariableManager.instance.getTimeUp())) {
				foreach (GameObject g in unusedGos) {
					Destroy (g);
				}
				YouLoseText.transform.localPosition = new Vector3 (YouLoseText.transform.localPosition.x, -25, YouLoseText.transform.localPosition.z);
			} else {
				score.text = VariableManager.instance.getLastScore ().ToString ();
				Target.text = VariableManager.instance.getTargetScore ().ToString ();
			}
			int lev = VariableManager.instance.getLevelToPlay();
			if (PlayerPrefs.HasKey ("NUMBER_TRIAL_LEVEL"+lev) && PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL"+lev) != -1) {
				int num = PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL"+lev)+1;
				PlayerPrefs.SetInt("NUMBER_TRIAL_LEVEL"+lev,num);
			} else {
				PlayerPrefs.SetInt("NUMBER_TRIAL_LEVEL"+lev,1);
			}

		}
		PlayerPrefs.Save();
	}
}
