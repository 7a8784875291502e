/*
 * Removes this object unless the easy-mode flag is stored and non-zero.
 */
using UnityEngine;

public class kingModeEasyDetector : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey ("KING_KIDS_MODE_ACTIVATED")) {
			Destroy(gameObject);
		} else {
			int num = PlayerPrefs.GetInt ("KING_KIDS_MODE_ACTIVATED");
			if (num == 0) {
				Destroy(gameObject);			
			}
		
		}
	}

}
