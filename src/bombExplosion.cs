/*
 * Plays a sprite explosion and then destroys itself. The frames start from index 1, so element 0
 * is never assigned here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class bombExplosion : MonoBehaviour {
	public Sprite[] explosionSprites;
	// Use this for initialization
	public static int globalOrder=0;
	private int myOrder;
	void Start () {
		this.myOrder = globalOrder;
		globalOrder++;
		StartCoroutine ("explosionAnimation");
	}
	IEnumerator explosionAnimation(){
		
		for(int i = 1; i < explosionSprites.Length; i++){
			// Each new explosion takes the next global order and runs slower: order 4 waits 0.05 +
			// 0.02 = 0.07 s per frame.
			yield return new WaitForSeconds(0.05f+0.005f*this.myOrder);
			GetComponent<Image> ().sprite = explosionSprites [i];
		}
		Destroy (gameObject);
	}
}
