/*
 * After 1.5 seconds, plays a randomly chosen win clip; in build scene 3 it then plays the
 * high-score sound once that clip ends.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class winSoundMAnager : MonoBehaviour
{
	public AudioClip[] winSounds;

	public AudioClip highScoreSound;

	private void Start()
	{
		Invoke("playSound", 1.5f);
	}

	private void playAudioSourceClip()
	{
		GetComponent<AudioSource>().PlayOneShot(highScoreSound);
	}

	private void playSound()
	{
		// Random.Range(279, 351) yields 279 to 350; this is scaled by the current time, then
		// reduced modulo the clip count to give an index.
		int num = Mathf.RoundToInt(Time.time * (float)UnityEngine.Random.Range(279, 351));
		num %= winSounds.Length;
		GetComponent<AudioSource>().PlayOneShot(winSounds[num]);
		if (SceneManager.GetActiveScene().buildIndex == 3)
		{
			Invoke("playAudioSourceClip", winSounds[num].length);
		}
	}
}
