/*
 * Shows "Level N" for the level being played on this object's Text, once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitLevelTextInWiningPopUp : MonoBehaviour {
	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = "Level " + VariableManager.instance.getLevelToPlay();
	}

}
