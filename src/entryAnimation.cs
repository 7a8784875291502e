/*
 * Shows images[0] after 1.5 s and images[1] after another 1.5 s, so images needs at least two
 * sprites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class entryAnimation : MonoBehaviour {
	public Sprite [] images;
	// Use this for initialization
	void Start () {
		StartCoroutine ("animatedEntry");	
	}
	
	IEnumerator animatedEntry()
	{
		yield return new WaitForSeconds(1.5f);              
		GetComponent<Image> ().sprite = images[0];
		yield return new WaitForSeconds(1.5f);
		GetComponent<Image> ().sprite = images[1]; 
		yield return null;
	}
}
