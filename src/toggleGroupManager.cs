/*
 * Restores a two-toggle choice from the saved kids-mode flag: a value of 1 turns on the second
 * child toggle and any other value turns on the first. With no saved key, the toggles are left
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class toggleGroupManager : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.HasKey("KING_KIDS_MODE_ACTIVATED"))
		{
			if (PlayerPrefs.GetInt("KING_KIDS_MODE_ACTIVATED") == 1)
			{
				base.transform.GetChild(1).GetComponent<Toggle>().isOn = true;
				base.transform.GetChild(0).GetComponent<Toggle>().isOn = false;
			}
			else
			{
				base.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
				base.transform.GetChild(1).GetComponent<Toggle>().isOn = false;
			}
		}
	}
}
