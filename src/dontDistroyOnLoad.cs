using UnityEngine;

public class dontDistroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this GameObject alive across scene loads; a second copy in a reloaded scene is not
		// removed.
		DontDestroyOnLoad (this);
	}
}
