/*
 * Gives a star its shining look by activating the third child and swapping the second child's
 * Image sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class shineStar : MonoBehaviour
{
	public Sprite ShiningStar;

	public void Shine()
	{
		base.transform.GetChild(2).gameObject.SetActive(true);
		base.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = ShiningStar;
	}
}
