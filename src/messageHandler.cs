/*
 * Shows a message entry named after its GameObject. A missing MESSAGE_LOCK_LEVEL key hides it, 0
 * marks it new and 1 marks it read.
 */
using UnityEngine;
using UnityEngine.UI;

public class messageHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("MESSAGE_LOCK_LEVEL"+gameObject.name)) {
			int value = PlayerPrefs.GetInt ("MESSAGE_LOCK_LEVEL"+gameObject.name);
			if (value == 1) {
				Color bgColor;
				ColorUtility.TryParseHtmlString("#F0F0F0FF", out bgColor);
				transform.GetChild(0).gameObject.GetComponent<Image>().color = bgColor;
			} else {
				// The first display of a new message lowers the unread count and marks it read, so
				// the grey background shows from the next load on.
				int nbrMessage = (PlayerPrefs.GetInt ("NOMBRE_OF_NEW_MESSAGES"))-1;
				PlayerPrefs.SetInt ("NOMBRE_OF_NEW_MESSAGES",nbrMessage);	
				PlayerPrefs.SetInt("MESSAGE_LOCK_LEVEL"+gameObject.name,1);
			}
		} else {
			gameObject.SetActive(false);
		}
	}
}
