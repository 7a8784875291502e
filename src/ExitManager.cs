using UnityEngine;

public class ExitManager : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Flushes PlayerPrefs to disk before quitting.
			PlayerPrefs.Save();
			Application.Quit();
		}
		
	}
}
