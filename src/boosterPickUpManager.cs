/*
 * Toggles one booster, chosen by boosterType, in the popup before a level. With zero stock it
 * disables the button, shows the mask and hides the count label. Otherwise each press flips the
 * in-use flag and moves the shown count by one, while the stored count stays unchanged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class boosterPickUpManager : MonoBehaviour {
	public string boosterType;
	public Text AmounText;
	public GameObject CheckBox;
	public GameObject mask;
	private int boostNum;
	void Start () {
		boostNum = VariableManager.instance.getBoosterNumber (boosterType);
		if (boostNum == 0) {
			GetComponent<Ricimi.AnimatedButton>().interactable = false;
			mask.SetActive(true);	
			AmounText.transform.parent.gameObject.SetActive(false);
		} else {
			AmounText.text = "x"+boostNum.ToString();
		}
	}
	
	public void pressed(){
	
		if (!VariableManager.instance.boosterInUse (boosterType)) {
			VariableManager.instance.setboosterInUse(boosterType,true);
			CheckBox.SetActive(true);
			boostNum = boostNum -1;
			AmounText.text = "x"+boostNum.ToString();
		} else {
			VariableManager.instance.setboosterInUse(boosterType,false);
			CheckBox.SetActive(false);
			boostNum = boostNum +1;
			AmounText.text = "x"+boostNum.ToString();
		}
	}
}
