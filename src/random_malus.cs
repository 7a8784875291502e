/*
 * Counts one more use of the "Collector 1" entry in PlayerPrefs, asks the game manager for a
 * random malus at this object's local position, then removes the object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class random_malus : MonoBehaviour
{
	public void make_random_malus()
	{
		string key = "Collector 1";
		// The first use has no saved key yet, so the counter starts at 1 instead of being
		// incremented.
		if (PlayerPrefs.HasKey("USE_NUMBER" + key))
		{
			int num = PlayerPrefs.GetInt("USE_NUMBER" + key) + 1;
			PlayerPrefs.SetInt("USE_NUMBER" + key, num);
		}
		else
		{
			PlayerPrefs.SetInt("USE_NUMBER" + key, 1);
		}
		GameManager.instance.random_malus(base.transform.localPosition);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
