/*
 * Holds game state that lasts across scenes in one persistent object: the chosen level, its result
 * (score, target, stars, win, time-up, survival flag), the boosters picked for this session, and
 * stars per level. Booster stock counts are read and written straight through PlayerPrefs, so they
 * survive restarts, while the other values last only for the session. Other scripts reach it
 * through the static instance, so its Awake must run before they use it. The string-keyed booster
 * helpers send "bomb" and "time" to their own members and every other string to the hint booster.
 */
using System.Collections.Generic;
using UnityEngine;

public class VariableManager : MonoBehaviour {
	
	// Singleton  
	public static VariableManager instance = null;
	private int levelToPlay;
	private int etoiles;
	private bool survivalMode;
	private bool win;
	private bool timeUp;
	private int lastScore;
	private int targetScore;
	private int bombsBoosterNumber;
	private int timeBoosterNumber;
	private int hintBoosterNumber;
	private bool useBombsBooster;
	private bool useTimeBooster;
	private bool useHintBooster;
	/// <summary>
	/// Maps level number to stars earned. levelMapInit fills it through setLevelAndStars each time
	/// the map loads, and this class never saves it.
	/// </summary>
	public Dictionary<int,int> levelAndStars;
	void Awake()
	{
		// Created before the singleton check, so even a duplicate builds its own empty dictionary
		// before it is destroyed.
		levelAndStars = new Dictionary<int,int>();
		//check if instance already exists
		if (instance == null)
			
			//if not, set instance to this
			instance = this;
		
		//If instance already exists and it's not this:
		else
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a VariableManager.
			Destroy(gameObject);
		
		win = false;
		useBombsBooster = false;
		useTimeBooster = false;
		useHintBooster = false;
		// Runs even on a duplicate, whose GameObject is destroyed at the end of the frame.
		DontDestroyOnLoad(this);
		timeUp = false;
		// Seeds each missing booster count with 0, so the getters below find the key on later
		// reads.
		if (!PlayerPrefs.HasKey ("BombsBoosterNumber")) {
			PlayerPrefs.SetInt ("BombsBoosterNumber", 0);
		}
		if (!PlayerPrefs.HasKey ("TimeBoosterNumber")) {
			PlayerPrefs.SetInt ("TimeBoosterNumber", 0);
		}
		if (!PlayerPrefs.HasKey ("HintBoosterNumber")) {
			PlayerPrefs.SetInt ("HintBoosterNumber", 0);
		}
	}

	public void setLevelToPlay(int level){
		levelToPlay = level;
	}

	public int getLevelToPlay(){
		return levelToPlay;
	}

	public void setEtoiles(int stars){
		etoiles = stars;
	}

	public int getEtoiles(){
		return etoiles;
	}
	public int getLastScore(){
		
		return lastScore;
	}

	public void setLastScore(int score){
		lastScore = score;
		
	}
	
	public int getTargetScore(){
		
		return targetScore;
	}
	
	public void setTargetScore(int score){
		targetScore = score;
	}

	public void setSurvivalMode(bool bolean){
		survivalMode = bolean;
	}
	public bool getSurvivalMode(){
		return survivalMode;
	}

	public void setWin(bool bolean){
		win = bolean;
	}

	public bool getWin(){
		return win;
	}

	public void setTimeUp(bool bolean){
		timeUp = bolean;
	}

	public bool getTimeUp(){
		return timeUp;
	}
	/// <summary>
	/// Returns the stored bomb count. If the key is absent, it stores 1, saves and returns 1. The
	/// time and hint getters follow the same pattern.
	/// </summary>
	public int getBombsBoosterNumber(){
		if (PlayerPrefs.HasKey ("BombsBoosterNumber")) {
			return PlayerPrefs.GetInt ("BombsBoosterNumber");
		} else {
			PlayerPrefs.SetInt("BombsBoosterNumber",1);
			PlayerPrefs.Save();
			return 1;
		}
	}
	/// <summary>
	/// Writes the count without calling PlayerPrefs.Save, unlike the getter's fallback path.
	/// </summary>
	public void setBombsBoosterNumber(int num){
		PlayerPrefs.SetInt("BombsBoosterNumber",num);
	}
	public int getTimeBoosterNumber(){
		if (PlayerPrefs.HasKey ("TimeBoosterNumber")) {
			return PlayerPrefs.GetInt ("TimeBoosterNumber");
		} else {
			PlayerPrefs.SetInt("TimeBoosterNumber",1);
			PlayerPrefs.Save();
			return 1;
		}
	}
	public void setTimeBoosterNumber(int num){
		PlayerPrefs.SetInt("TimeBoosterNumber",num);
	}
	public int getHintBoosterNumber(){
		if (PlayerPrefs.HasKey ("HintBoosterNumber")) {
			return PlayerPrefs.GetInt ("HintBoosterNumber");
		} else {
			PlayerPrefs.SetInt("HintBoosterNumber",1);
			PlayerPrefs.Save();
			return 1;
		}
	}
	public void setHintBoosterNumber(int num){
		PlayerPrefs.SetInt("HintBoosterNumber",num);
	}

	public void setUseBombsBooster(bool bolean){
		useBombsBooster = bolean;
	}

	public bool getUseBombsBooster(){
		return useBombsBooster;
	}

	public void setUseTimeBooster(bool bolean){
		useTimeBooster = bolean;
	}
	
	public bool getUseTimeBooster(){
		return useTimeBooster;
	}

	public void setUseHintBooster(bool bolean){
		useHintBooster = bolean;
	}
	
	public bool getUseHintBooster(){
		return useHintBooster;
	}
	/// <summary>
	/// Any type other than "bomb" or "time", including a misspelling, reads the hint count.
	/// </summary>
	public int getBoosterNumber(string type){
		if (type == "bomb") {
			return getBombsBoosterNumber ();
		} else if (type == "time") {
			return getTimeBoosterNumber ();
		} else {
			return getHintBoosterNumber ();
		}
	}

	public bool boosterInUse(string type){
		if (type == "bomb") {
			return getUseBombsBooster ();
		} else if (type == "time") {
			return getUseTimeBooster ();
		} else {
			return getUseHintBooster();
		}
	}
	public void setboosterInUse(string type,bool cond){
		if (type == "bomb") {
			setUseBombsBooster(cond);
		} else if (type == "time") {
			setUseTimeBooster(cond);
		} else {
			setUseHintBooster(cond);
		}
	}
	/// <summary>
	/// Reads the stored count, subtracts one and writes it back: a bomb count of 2 becomes 1. No
	/// save is forced here.
	/// </summary>
	public void decreaseBoosterNumber(string type){
		if (type == "bomb") {
			setBombsBoosterNumber (getBombsBoosterNumber()-1);
		} else if (type == "time") {
			setTimeBoosterNumber (getTimeBoosterNumber()-1);
		} else {
			setHintBoosterNumber (getHintBoosterNumber()-1);
		}
	}
	/// <summary>
	/// Adds num to the stored count: with num 3, a hint count of 1 becomes 4.
	/// </summary>
	public void addBoosterNumber(string type,int num){
		if (type == "bomb") {
			setBombsBoosterNumber (getBombsBoosterNumber()+num);
		} else if (type == "time") {
			setTimeBoosterNumber (getTimeBoosterNumber()+num);
		} else {
			setHintBoosterNumber (getHintBoosterNumber()+num);
		}
	}


	/// <summary>
	/// Overwrites an existing entry, so a replayed level keeps only its latest star count.
	/// </summary>
	public void setLevelAndStars(int lev,int star){
		if (levelAndStars.ContainsKey (lev)) {
			levelAndStars [lev] = star;
		} else {
			levelAndStars.Add(lev,star);		
		}

	}
	/// <summary>
	/// Levels with no entry report 0 stars.
	/// </summary>
	public int getLevelAndStars(int lev){
		if (levelAndStars.ContainsKey (lev)) {
			return levelAndStars [lev];		
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Totals the stars across all entries: {1:3, 2:2} gives 5, and an empty map gives 0.
	/// </summary>
	public int getLevelAndStarsSomme(){
		int somme = 0;
		foreach (KeyValuePair<int,int> entry in levelAndStars) {
			somme = somme + entry.Value;
		}
		return somme;		

	}
	
}
