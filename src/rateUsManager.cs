/*
 * Opens a fixed store listing page through Application.OpenURL when rateUs is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class rateUsManager : MonoBehaviour
{
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.norrerix.digitconquer");
	}
}
