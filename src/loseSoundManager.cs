/*
 * Plays the game-over sounds when the scene starts: a fixed exclamation clip, then a second clip
 * chosen by scene and time-up state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class loseSoundManager : MonoBehaviour {
	public AudioClip evilLaugh;
	public AudioClip ohhhNooo;
	public AudioClip[] gameOverSounds;
	void Start () {
		int sceneIndex = SceneManager.GetActiveScene().buildIndex;
		int numberOfSounds = gameOverSounds.Length;
		// Scene 3, or scene 2 without time-up, picks at random from every clip but the last, since
		// Random.Range leaves out its int upper bound. A time-up in scene 2 plays the last clip.
		if ((!VariableManager.instance.getTimeUp()&&sceneIndex==2)||sceneIndex==3) {
			numberOfSounds = numberOfSounds - 1;
			StartCoroutine (playtwoSounds (ohhhNooo, gameOverSounds[Random.Range(0,numberOfSounds)]));					
		} else if (VariableManager.instance.getTimeUp () && sceneIndex==2){
			StartCoroutine (playtwoSounds (ohhhNooo, gameOverSounds[numberOfSounds - 1]));															
		}
	}
	void Update () {
	
	}
	 IEnumerator PlayAudioRoutine(int times, AudioClip mySound)
	{
		for(int i = 0; i < times; i++)
		{
			GetComponent<AudioSource>().PlayOneShot(mySound);
			yield return new WaitForSeconds(mySound.length);
		}       
	}
	 IEnumerator playtwoSounds(AudioClip s1,AudioClip s2)
	{
		GetComponent<AudioSource>().PlayOneShot(s1);
		// Waits for the first clip to finish plus half a second.
		yield return new WaitForSeconds(s1.length+0.5f);       
		GetComponent<AudioSource>().PlayOneShot(s2);
	}
		
}
