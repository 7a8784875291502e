/*
 * Removes this object and the linked close button together.
 */
using UnityEngine;

public class deActivateButtonWhenPushed : MonoBehaviour {
	public GameObject closeButton;
	public void deactive(){
		Destroy (gameObject);
		Destroy (closeButton);
	}
}
