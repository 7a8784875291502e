/*
 * Removes this object unless the stored NOMBRE_TOTAL_NJOUM value exists and is at least 7.
 */
using UnityEngine;
using UnityEngine.UI;

public class homeMarkManagerButton : MonoBehaviour {
	
	void Awake() {
		if (PlayerPrefs.HasKey ("NOMBRE_TOTAL_NJOUM")) {
			int number = PlayerPrefs.GetInt ("NOMBRE_TOTAL_NJOUM");
			if (number < 7)	{
				Destroy(gameObject);
			}
		} else {
			Destroy (gameObject);
		}

	}
	
}
