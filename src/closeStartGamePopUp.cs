/*
 * On closing the start popup, clears all three booster selections and, in build scene 2, steps the
 * chosen level back by one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class closeStartGamePopUp : MonoBehaviour {
	public void onClose(){
		VariableManager.instance.setboosterInUse ("bomb", false);
		VariableManager.instance.setboosterInUse ("time", false);
		VariableManager.instance.setboosterInUse ("hint", false);
		if (SceneManager.GetActiveScene ().buildIndex == 2) {
			int level = VariableManager.instance.getLevelToPlay()-1;
			VariableManager.instance.setLevelToPlay(level);
		}
	}
}
