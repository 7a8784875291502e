/*
 * Shows GameManager's random number on Awake, so GameManager.instance must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;

public class randomNumberGeneration : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		gameObject.GetComponent<Text>().text = (GameManager.instance.getRandomNumber()).ToString();
	}
}
