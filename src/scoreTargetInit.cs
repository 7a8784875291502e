/*
 * Shows the survival info panel when the current level has no score target (0); otherwise writes
 * "Score Target : N" into this object's Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class scoreTargetInit : MonoBehaviour
{
	public GameObject SurvivalInfo;

	private void Start()
	{
		int levelToPlay = VariableManager.instance.getLevelToPlay();
		int num = scoreTarget.instance.getScoreTargetForLevel(levelToPlay);
		if (num == 0)
		{
			SurvivalInfo.SetActive(true);
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			string text = "Score Target : " + num;
			base.GetComponent<Text>().text = text;
		}
	}
}
