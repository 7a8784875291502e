/*
 * Waits for the attached click sound to finish, then loads build scene 1, so the scene change does
 * not cut the sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class playButtonHandler : MonoBehaviour {

	public void pressed (){
		StartCoroutine ("waitForAudioSource");
	}
	IEnumerator waitForAudioSource(){
		yield return new WaitForSeconds (GetComponent<AudioSource> ().clip.length);
		SceneManager.LoadScene(1);

	}
	
}
