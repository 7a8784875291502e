/*
 * Each frame, on a level divisible by 9 whose bonus was already taken, it shows the next-level
 * object and destroys this object after 0.25 seconds.
 */
using UnityEngine;

public class DestroySpinButtonBonus : MonoBehaviour {
    public GameObject loadNextLevel;
    void Update () {
        if(VariableManager.instance.getLevelToPlay()%9==0) {
            if (PlayerPrefs.HasKey("ALREADY_TAKEN_BONUS_LEVEL" + VariableManager.instance.getLevelToPlay().ToString())) {
                loadNextLevel.SetActive(true);
                Destroy(this.gameObject,0.25f);
            }
        }
	}
}
