/*
 * Next-level button that removes itself when the level just played is 100, and whose setNextLevel
 * points its PlayPopupOpener at the following level and that level's stars.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Ricimi;

public class LoadNextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
 
        int maxlevel = 100;
        if (VariableManager.instance.getLevelToPlay() == maxlevel) {
            Destroy(this.gameObject);
        }

    }

    public void setNextLevel()
    {
        // Example: after level 7 the opener is set to level 8 with the stars stored for level 8.
        int level = VariableManager.instance.getLevelToPlay() + 1;

        GetComponent<PlayPopupOpener>().level = level;
        GetComponent<PlayPopupOpener>().starsObtained = VariableManager.instance.getLevelAndStars(level);
    }

}
