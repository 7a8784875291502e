/*
 * Shows the unread message count, or 0 if the key is missing, and refreshes it every 0.15 s while
 * the object runs, so changes made by other scripts appear without a reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class nbrNewMsgDisplay : MonoBehaviour {

	void Start () {
		int nbrmsg = 0;
		if (PlayerPrefs.HasKey ("NOMBRE_OF_NEW_MESSAGES")) {
			nbrmsg = PlayerPrefs.GetInt ("NOMBRE_OF_NEW_MESSAGES");
		}
		GetComponent<Text>().text = nbrmsg.ToString();
		StartCoroutine("RunTime");
	}
	public void buttonSettingsOpenedFirstTime() {

	}
	IEnumerator RunTime()
	{
		while (true) {    
			yield return new WaitForSeconds (0.15f);
			int nbrmsg=0;
			if (PlayerPrefs.HasKey ("NOMBRE_OF_NEW_MESSAGES")) {
				nbrmsg = PlayerPrefs.GetInt ("NOMBRE_OF_NEW_MESSAGES");
			}
			GetComponent<Text>().text = nbrmsg.ToString();
		}
	}
}
