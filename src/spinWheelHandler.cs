/*
 * Responds to the wheel's stop event by turning the final z rotation into one of eight 45-degree
 * sectors. It shows that sector's item with particles and sound, hides the wheel parts and grants
 * boosters. In build scene 2 it marks the level's bonus as taken; elsewhere it saves DateMaster's
 * last date.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class spinWheelHandler : MonoBehaviour
{
	public GameObject wheel;

	public GameObject Items;

	public GameObject Handle;

	public GameObject Shadow;

	public GameObject CenterObject;

	public GameObject[] itemsTable;

	public GameObject Particles;

	public GameObject continueButton;

	public Text Bonustext;

	private AudioSource audioSrc;

	private void Start()
	{
		GetComponent<Ricimi.SpinWheel>().spinWheelStopped += spinWheelStopped;
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			Bonustext.text = "Bonus";
		}
		audioSrc = GetComponent<AudioSource>();
	}

	private void spinWheelStopped(object sender, EventArgs e)
	{
		// Picks the sector from the angle; for example, z = 200 gives 200 % 360 / 45 = 4. Angles
		// from 0 to 359 give 0 to 7, so itemsTable needs eight entries.
		int num = (int)base.transform.eulerAngles.z % 360 / 45;
		GameObject gameObject = UnityEngine.Object.Instantiate(Particles);
		gameObject.transform.SetParent(base.gameObject.transform, false);
		gameObject.transform.localPosition = Vector3.zero;
		GameObject gameObject2 = UnityEngine.Object.Instantiate(itemsTable[num]);
		gameObject2.transform.SetParent(base.gameObject.transform, false);
		gameObject2.transform.localPosition = Vector3.zero;
		gameObject2.transform.localScale = Vector3.one * 5f;
		// Sets the world rotation to zero so the reward shows upright even though its parent wheel
		// is rotated.
		gameObject2.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		gameObject2.AddComponent<Grow>();
		audioSrc.Play();
		wheel.SetActive(false);
		Items.SetActive(false);
		Handle.SetActive(false);
		Shadow.SetActive(false);
		CenterObject.SetActive(false);
		continueButton.SetActive(true);
		switch (num)
		{
		case 0:
			VariableManager.instance.addBoosterNumber("bomb", 3);
			break;
		case 1:
			VariableManager.instance.addBoosterNumber("time", 1);
			break;
		case 2:
			VariableManager.instance.addBoosterNumber("hint", 5);
			break;
		case 3:
			VariableManager.instance.addBoosterNumber("time", 2);
			break;
		case 4:
			VariableManager.instance.addBoosterNumber("hint", 1);
			break;
		case 5:
			// Random.Range with int arguments excludes the upper bound, so hint and bomb each add
			// 0 to 3, and time adds 1 to 3.
			VariableManager.instance.addBoosterNumber("hint", UnityEngine.Random.Range(0, 4));
			VariableManager.instance.addBoosterNumber("time", UnityEngine.Random.Range(1, 4));
			VariableManager.instance.addBoosterNumber("bomb", UnityEngine.Random.Range(0, 4));
			break;
		case 6:
			VariableManager.instance.addBoosterNumber("bomb", 1);
			break;
		default:
			VariableManager.instance.addBoosterNumber("time", 2);
			break;
		}
		if (SceneManager.GetActiveScene().buildIndex == 2)
		{
			PlayerPrefs.SetInt("ALREADY_TAKEN_BONUS_LEVEL" + VariableManager.instance.getLevelToPlay(), 1);
		}
		else
		{
			DateMaster.instance.setLastDateSaved();
		}
	}
}
