/*
 * Hides the parent only after the click sound's length, so the sound finishes first.
 */
using UnityEngine;

public class closeButton : MonoBehaviour {
	public void close(){
		Invoke("deactivate",GetComponent<AudioSource>().clip.length);
	}

	void deactivate(){
		gameObject.transform.parent.gameObject.SetActive(false);
	}
}
