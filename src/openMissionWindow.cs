/*
 * Activates the assigned window object. Nothing here hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class openMissionWindow : MonoBehaviour {
	public GameObject window;
	
	public void openWindow(){
		window.SetActive (true);
	}
}
