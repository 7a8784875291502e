/*
 * Opens a fixed web address in the browser when pressed.
 */
using UnityEngine;

public class openUrl : MonoBehaviour {
	
	public void pressed(){
		Application.OpenURL ("http://www.studio.example");
	}
}
