/*
 * Handles the difficulty toggles, and only a toggle that is on writes anything. The object named
 * Kids stores mode 1 and, the first time, queues the easy-mode warning message as unread. Any
 * other toggle stores 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class kingModeDifficulty : MonoBehaviour {
	public void pressed () {
	
		if (gameObject.name == "Kids"){
			if (GetComponent<Toggle>().isOn){	
					PlayerPrefs.SetInt("KING_KIDS_MODE_ACTIVATED",1);
				string name = "Warning Easy selected";
				if (!PlayerPrefs.HasKey("MESSAGE_LOCK_LEVEL"+name)){
					if (PlayerPrefs.HasKey ("NOMBRE_OF_NEW_MESSAGES")) {
						int messageNumbers = PlayerPrefs.GetInt ("NOMBRE_OF_NEW_MESSAGES") + 1;
						PlayerPrefs.SetInt ("NOMBRE_OF_NEW_MESSAGES",messageNumbers);	
					} else {
						PlayerPrefs.SetInt ("NOMBRE_OF_NEW_MESSAGES",1);	
					}
					PlayerPrefs.SetInt("MESSAGE_LOCK_LEVEL"+name,0);
				}
				PlayerPrefs.Save();
				
			}
		} else {
			if (GetComponent<Toggle>().isOn){	
				PlayerPrefs.SetInt("KING_KIDS_MODE_ACTIVATED",0);
				PlayerPrefs.Save();
			}
		}
	}
}
