/*
 * Opens a fixed external web page in the browser when pressed.
 */
using UnityEngine;

public class facebook : MonoBehaviour {
	
	public void pressed(){
		Application.OpenURL ("https://www.facebook.com/ExampleStudio/");
	}
}
