/*
 * Once a second, compares DateMaster's wait period with 24 hours. Below that, it disables the spin
 * button and shows the remaining time; otherwise it labels the button "spin" and enables it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class spinPopUpHandler : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine("petiteRoutine");
	}

	private IEnumerator petiteRoutine()
	{
		while (true)
		{
			TimeSpan waitPeriod = DateMaster.instance.getWaitPeriod();
			TimeSpan timeSpan = new TimeSpan(24, 0, 0);
			int num = TimeSpan.Compare(waitPeriod, timeSpan);
			if (num == -1)
			{
				GetComponent<Ricimi.AnimatedButton>().interactable = false;
				GetComponentInChildren<Text>().text = timeSpan.Subtract(waitPeriod).ToString().Substring(0, 8);
			}
			else
			{
				GetComponentInChildren<Text>().text = "spin";
				GetComponent<Ricimi.AnimatedButton>().interactable = true;
			}
			yield return new WaitForSeconds(1f);
		}
	}
}
