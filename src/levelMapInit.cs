/*
 * Builds the level map from the saved levelSetup string, which holds one '|'-separated entry per
 * unlocked level whose fourth character is that level's star count. For each entry it styles the
 * matching child button, adds the number label and star row, records the stars in VariableManager
 * and sets up the popup opener. It then scrolls the view toward the last unlocked level. The
 * container needs at least as many children as there are entries.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class levelMapInit : MonoBehaviour {
	public GameObject levelText;
	public GameObject starsPrefab;
	public Sprite blueButton;
	public Sprite pinkButton;
	public Sprite yellowStar;
	private string levelSetup;
	
	
	
	
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("levelSetup")) {
			this.levelSetup = PlayerPrefs.GetString ("levelSetup");
		} else {
			// With no saved setup it stores a single-entry default, so only level 1 appears.
			this.levelSetup = "00O0";
			PlayerPrefs.SetString("levelSetup",this.levelSetup);
			PlayerPrefs.Save();
		}
		string [] levels = this.levelSetup.Split ('|');
		int lenghtLevel=levels.Length;
		for (int i=0; i<lenghtLevel; i++) {
			GameObject button= transform.GetChild(i).GetChild(0).gameObject;
			// Every ninth level (9, 18, ...) gets the pink button sprite.
			if ((i+1)%9 != 0 ){
				button.transform.GetChild(1).gameObject.GetComponent<Image>().sprite=blueButton;
			} else {
				button.transform.GetChild(1).gameObject.GetComponent<Image>().sprite=pinkButton;
			}
			GameObject label=(GameObject) Instantiate (levelText);
			label.GetComponent<Text> ().text = (i+1).ToString();
			label.transform.SetParent(button.transform,false);
			label.transform.localPosition=new Vector3(2,1,0);
			GameObject stars= (GameObject)Instantiate(starsPrefab);
			stars.transform.SetParent(button.transform,false);
			stars.transform.localPosition=new Vector3(8,-41,0);
			string nombreEtoile = string.Empty;
			nombreEtoile += levels[i][3];
			int numEtoile = int.Parse(nombreEtoile);
			nombreEtoile=string.Empty;
			button.GetComponent<Ricimi.PlayPopupOpener>().starsObtained=numEtoile;
			VariableManager.instance.setLevelAndStars(i+1,numEtoile);
			button.GetComponent<Ricimi.PlayPopupOpener>().level=i+1;
			// The target grows by 2500 per level, so level 3 gets 7500.
			button.GetComponent<Ricimi.PlayPopupOpener>().targetScore=2500*(i+1);
		
			// button is declared inside the loop, so each listener opens its own level's popup.
			UnityAction action =()=> {button.GetComponent<Ricimi.PlayPopupOpener>().OpenPopup(); }; 
			button.GetComponent<Ricimi.AnimatedButton>().onClick.AddListener(action);

			// Turns the first numEtoile star images yellow: 2 stars colours children 0 and 1.
			for (int j=0;j<numEtoile;j++){
				stars.transform.GetChild(2).GetChild(j).gameObject.GetComponent<Image>().sprite=yellowStar;
			}
		}
		//scroll to the last unlocked level;
		if (lenghtLevel > 5 && lenghtLevel < 95) {
			// 21 levels scroll to 0.20, 95 or more use n/100, and 5 or fewer keep the default
			// position.
			gameObject.transform.parent.parent.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = (lenghtLevel-1)/100f;
		} else if (lenghtLevel >= 95) {
			gameObject.transform.parent.parent.parent.gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = lenghtLevel/100f;
		}
	}
}
