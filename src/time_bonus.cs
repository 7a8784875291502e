/*
 * Increments the "Collector 4" use counter in PlayerPrefs, starting at 1, asks the game manager to
 * add bonus time, then destroys this object at once.
 */
using System;
using UnityEngine;

public class time_bonus : MonoBehaviour
{
	public void add_bonus_time()
	{
		string key = "Collector 4";
		if (PlayerPrefs.HasKey("USE_NUMBER" + key))
		{
			int num = PlayerPrefs.GetInt("USE_NUMBER" + key) + 1;
			PlayerPrefs.SetInt("USE_NUMBER" + key, num);
		}
		else
		{
			PlayerPrefs.SetInt("USE_NUMBER" + key, 1);
		}
		GameManager.instance.add_bonus_time();
		UnityEngine.Object.DestroyImmediate(base.gameObject);
	}
}
