/*
 * Runs the endless variant of the number game on top of GameManager. Start reads the kids-mode and
 * first-play flags, claims GameManager.instance and calls StartGame, which starts the timer,
 * spawn, gift and (outside kids mode) malchance coroutines. NumberSpawn fills the board and keeps
 * topping it up, with values from getRandomNumber, whose draw rule changes every cycle of draws.
 * getNewTarget sums a random handful of on-screen numbers into the target, and Update scores a
 * matching selection and picks the next target. malchanceRoutine can raise filaretordre, which
 * skews both the values drawn and the next drop size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class InfiniteModeManager : GameManager

{
    /// <summary>
    /// Which draw rule getRandomNumber uses, 1..11; integer Random.Range excludes its upper bound,
    /// so Range(1, 12) never gives 12.
    /// </summary>
    private int choiceOfStartegy;
    /// <summary>
    /// Length of the first draw cycle, 49..58 draws; every later cycle is 10 draws.
    /// </summary>
    private int cycleRandNumberCountInit;
    /// <summary>
    /// Draws left in the current cycle; getRandomNumber counts it down and refills it to 10 at
    /// zero.
    /// </summary>
    private int cycleRandNumberCount;
    /// <summary>
    /// Values picked once at the start of a cycle for strategies 8, 9 and 11, so every draw in that
    /// cycle shares them.
    /// </summary>
    private int[] randTab;
    private bool firstTimeToPlay;
    /// <summary>
    /// Set by malchanceRoutine; while true, getRandomNumber returns getRand3Numbers(7, 9, 13), and
    /// NumberSpawn's next pass with fewer than 56 numbers on screen drops 16 and clears it.
    /// </summary>
    private bool filaretordre;
    
	///KIDS MODE
	private bool kidsMode;
	/// <summary>
	/// True only during the first cycle, telling getRandomNumber to compare the count against
	/// cycleRandNumberCountInit instead of 10.
	/// </summary>
	private bool firstDrops = true;
     void Start() 
	{   
		kidsMode = false;
		if (PlayerPrefs.HasKey ("KING_KIDS_MODE_ACTIVATED") && PlayerPrefs.GetInt ("KING_KIDS_MODE_ACTIVATED") == 1) {
			kidsMode = true;
		}		    
        if (PlayerPrefs.HasKey("First_Time_To_Play_Infinite_Mode"))
        {
            firstTimeToPlay = false;
        } else
        {
            firstTimeToPlay = true;
        }
		// If another instance already holds the slot, this component is destroyed instead of
		// registering.
		if (GameManager.instance == null)

		GameManager.instance = this;

		else

		Destroy (this);

		topLimitTransform.SetParent (gameObject.transform, true);



		audioSource = GetComponent<AudioSource> ();

		audioSource.PlayOneShot(areYouReady);

        // Random.Range(49, 59) yields 49..58, so the first strategy lasts that many draws before
        // switching.
        cycleRandNumberCountInit = UnityEngine.Random.Range (49, 59);

        cycleRandNumberCount =  cycleRandNumberCountInit;

        randTab = new int[3];

		choiceOfStartegy = UnityEngine.Random.Range (1, 12);

        firstDrops = true;

		//KIDS MODE
		if (kidsMode) {
			// Kids get 35 on the clock instead of 15; Update restores playTime to this value after
			// every correct answer.
			timeTotalGame = 35;	
		} else {
			timeTotalGame = 15;	
		}

        StartGame ();
	}

    /// <summary>
    /// Kids mode and filaretordre return before the counter moves, so those draws never advance a
    /// cycle. Otherwise the current strategy picks a value and the counter ticks down; at zero a
    /// new strategy is drawn for a 10-draw cycle. Strategies 1..7, 7 of 11 chances, give a plain
    /// 1..9.
    /// </summary>
    public override int getRandomNumber()
	{
		//KIDS MODE

		if (kidsMode) {
			return UnityEngine.Random.Range(1,10);
        }
		int number = 1;
		if (filaretordre) {
			return getRand3Numbers (7, 9, 13);
		}
        switch (choiceOfStartegy)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
				number = UnityEngine.Random.Range (1, 10);
				break;
            case 8:
                // True only on the first draw of a cycle, since this check precedes the decrement:
                // an init of 52 matches on the first call, later cycles match at 10. randTab[0] is
                // 1..5 and randTab[1] adds 10..14 to it, e.g. 3 and 15.
                if ((cycleRandNumberCount == 10 && !firstDrops) || (cycleRandNumberCount == cycleRandNumberCountInit && firstDrops))
                {
					randTab [0] = UnityEngine.Random.Range (1, 6);
					randTab [1] = UnityEngine.Random.Range (10, 15) + randTab [0];
                }
			number = getRand2Numbers (randTab [0], randTab [1]);
                break;
            case 9:
                if ((cycleRandNumberCount == 10 && !firstDrops)  || (cycleRandNumberCount == cycleRandNumberCountInit && firstDrops))
                {
					randTab [0] =  UnityEngine.Random.Range (1, 6);
					randTab [1] = UnityEngine.Random.Range (1, 6) + randTab [0];
					// randTab[2] is -9..-1, giving this strategy one negative candidate beside two
					// positive ones.
					randTab [2] = UnityEngine.Random.Range (-9, 0);
                }
				number = getRand3Numbers(randTab[0],randTab[1], randTab[2]);
                break;
            case 10:
				// Range(-9, 9) gives -9..8; a zero is redrawn from 1..9, so this strategy never
				// yields 0.
				number = UnityEngine.Random.Range (-9, 9);
				if (number == 0) {
					number = UnityEngine.Random.Range (1, 10);
				}
                break;
            case 11:
                
                if ((cycleRandNumberCount == 10 && !firstDrops) || (cycleRandNumberCount == cycleRandNumberCountInit && firstDrops))
                {
					randTab [0] = UnityEngine.Random.Range (5, 10);
					randTab [1] = UnityEngine.Random.Range (-2, -5);
                }
			number = getRand2Numbers (randTab [0], randTab [1]);

			  break;
            	
        }
        cycleRandNumberCount--;

        // At cycle end the next call sees count 10, which triggers the randTab refresh for the
        // newly drawn strategy.
        if (cycleRandNumberCount == 0)
        {
            firstDrops = false;
            cycleRandNumberCount = 10;
			choiceOfStartegy = UnityEngine.Random.Range (1, 12);
		}
        return number;
	}

	/// <summary>
	/// Builds the target only from numbers now on screen so an answer exists: one button is picked,
	/// then maxCount - 1 more, each removed from test after use so none repeats, and their values
	/// are summed into targetNumber and recorded in hintList.
	/// </summary>
	protected override void getNewTarget()

	{
		hintList.Clear ();
		GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");

		// With an empty board the target shows a dash and waitPopulationToGetNewTarget is started
		// to try again.
		if (tab.Length == 0) 
		{
            targetNumberText.text = "-";
            StartCoroutine("waitPopulationToGetNewTarget");
			return;
        }

		List<GameObject> test = new List<GameObject>(tab);
		int maxCount = (Mathf.RoundToInt (Time.time * UnityEngine.Random.Range(234,567)));
		//KIDS MODE
		if (kidsMode) {
			maxCount = UnityEngine.Random.Range (2, 4);
		} else {
			int timeRand = (Mathf.RoundToInt (Time.time * UnityEngine.Random.Range(215,777)));
			// i is 0..26: 25 or 26 (2 of 27) asks for 7..12 numbers, 21..24 (4 of 27) for 5..8,
			// the rest for 1..5 via maxCount % 5 + 1.
			int i = timeRand % 27;

			if (i > 24) {
				maxCount = UnityEngine.Random.Range (7, 13);
			} else if (i > 20 && i < 25) {
				maxCount = UnityEngine.Random.Range (5, 9);
			} else {
				maxCount = (maxCount % 5) + 1;
			}
		}
		// Keeps the count within the buttons on screen so the picks below do not run out of
		// candidates.
		if (maxCount > tab.Length) {
			maxCount = UnityEngine.Random.Range (1, tab.Length);
		}
		int rndPicker = UnityEngine.Random.Range (0, test.Count);
		// Example: picks 4, 7 and -2 give targetNumber 9 and hintList 4, 7, -2.
		targetNumber = int.Parse (test [rndPicker].GetComponentInChildren<Text> ().text);
		hintList.Add (int.Parse (test [rndPicker].GetComponentInChildren<Text> ().text));
		test.RemoveAt (rndPicker);



		for (int i = 1; i < maxCount; i++) 
		{

			rndPicker = UnityEngine.Random.Range (0, test.Count);
			hintList.Add (int.Parse (test [rndPicker].GetComponentInChildren<Text> ().text));

				targetNumber += int.Parse (test [rndPicker].GetComponentInChildren<Text> ().text);


			test.RemoveAt (rndPicker);
		}

		targetNumberText.text = targetNumber.ToString ();

	}
	/// <summary>
	/// First lays out six rows' worth of buttons 0.05 s apart, then sets the first target and loops
	/// forever topping the board up; each wait also stalls while gamePaused is set.
	/// </summary>
	protected override IEnumerator NumberSpawn ()
    {
        for (int i = 0; i < (button_locations.Length*6); i++)
        {
			yield return new WaitForSeconds (0.05f);
            while (gamePaused == true)
            {
                yield return new WaitForSeconds(0.5f);
            }
			GameObject newButton = Instantiate (button);

			newButton.transform.SetParent (gameObject.transform,false);

			// x cycles through button_locations; y is (220 * i) / Length in integer maths, rising
			// about 220 per full row from -1300, e.g. 8 locations and i = 9 give -1300 + 247 =
			// -1053.
			newButton.transform.localPosition = new Vector3 (button_locations [i % button_locations.Length], -1300 + 220 * i / button_locations.Length, 0);
		}
        dropBoostersAtStart();
		getNewTarget ();
		audioSource.PlayOneShot (goooo);
        dropBoostersAtStart();
        while (true) 
		{
			if (kidsMode) {
				yield return new WaitForSeconds (2.75f);
			} else {
				yield return new WaitForSeconds (UnityEngine.Random.Range (3.0f, 1.89f));
			}
            while (gamePaused == true){
                yield return new WaitForSeconds(0.5f);
            }
            GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
			// The filaretordre branch is tested first and wins over the count rules; otherwise
			// under 16 numbers get 16 more, 16..23 get 8, 24..31 get 2..5 and 32 or more get 2..3.
			if (filaretordre && tab.Length < 56) {
				dropNumbers (16);
				filaretordre = false;
			} else if (tab.Length < 16) {
				dropNumbers (16);
			} else if (tab.Length < 24 && tab.Length >= 16) {
				dropNumbers (8);
			} else if (tab.Length >= 24 && tab.Length<32) {
				dropNumbers (UnityEngine.Random.Range(2,6));
			} else {
				dropNumbers (UnityEngine.Random.Range(2,4));
			}
		}

	}
		
	void Update()
	{
        // Fires once per match because sum is zeroed and the pressed list cleared in the same
        // pass; the count check keeps an empty selection from matching.
        if (!gamePaused && targetNumber == sum && pressedButtonToDestroy.Count > 0)
        {
			audioSource.Play ();

				sum = 0;


            // Score grows quadratically with chain length, n * (n + 1) * 5: 3 buttons give 60, 10
            // give 550.
            _score += pressedButtonToDestroy.Count * (pressedButtonToDestroy.Count + 1) * 5;
            var count = pressedButtonToDestroy.Count;
            // 10..14 buttons play perfectSound; 15 or more set giveBoosterAfterNiceAnswer and play
            // amazingSound when excitRand is 11..29 (19 of 40), else fantasticSoud.
            if (count > 9 && count < 15)
            {
                audioSource.PlayOneShot(perfectSound);
            } else if (count >= 15)
            {
                giveBoosterAfterNiceAnswer = true;
                int excitRand = UnityEngine.Random.Range(0, 40);
                if (excitRand > 10 && excitRand < 30)
                {
                    audioSource.PlayOneShot(amazingSound);
                }
                else
                {
                    audioSource.PlayOneShot(fantasticSoud);
                }
            }

            clearPressedButtonToDestroy();
            pointsText.text = _score.ToString();
            playTime = timeTotalGame;
            getNewTarget();
		}
	}

	/// <summary>
	/// Resets score, sum, pressed list, hints and clock before the coroutines start;
	/// malchanceRoutine is not started in kids mode, so filaretordre stays false there.
	/// </summary>
	public override void StartGame() 
	{
        VariableManager.instance.setTimeUp(false);

        giveBoosterAfterNiceAnswer = false;
		pressedButtonToDestroy = new List<GameObject> ();

		sum = 0;
		_score = 0;
		pointsText.text = _score.ToString ();
		gamePaused = false;
		playTime =  timeTotalGame;
		hintList = new List<int>();

		StartCoroutine ("RunTime");
		StartCoroutine ("NumberSpawn");
		StartCoroutine ("GiftRoutine");
		if (!kidsMode)
		{
			StartCoroutine ("malchanceRoutine");
		}
	}

	protected override void timeUp() 
    {
        VariableManager.instance.setTimeUp(true);
        GameOver();
	}

	public override void loseGameOver() 
	{
     
		GameOver ();
	}

	protected override void winGameOver() 
	{
        
        GameOver ();
	}

	/// <summary>
	/// Removes every Number-tagged object, then compares with the best score before SaveScore can
	/// overwrite it; the first infinite-mode game always shows the win screen.
	/// </summary>
	protected override void GameOver()
	{	
		bool isbest = false;
        GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
        foreach(GameObject obj in tab)
        {
            Destroy(obj);
        }

        if (_score > ScoreManager.GetBestScore())
        {
            isbest = true;
        }
        ScoreManager.SaveScore(_score);

        if (firstTimeToPlay)
        {
            PlayerPrefs.SetInt("First_Time_To_Play_Infinite_Mode", 1);
        }


        if (isbest || firstTimeToPlay){
        MenuManager.instance.WinGameOver();
        } else
        {
            MenuManager.instance.LoseGameOver();
        }
	}

	/// <summary>
	/// After each ~109 s wait it takes Time.time times 279..350, mod 100, and a result of 21..69
	/// sets filaretordre. The pause check sits before the wait, so pausing during the wait does not
	/// delay the roll.
	/// </summary>
	IEnumerator malchanceRoutine()
	{
		while (true)
		{
			while (gamePaused == true)
			{
				yield return new WaitForSeconds (0.5f);
			}
			yield return new WaitForSeconds (109);
			int rand = (Mathf.RoundToInt (Time.time * UnityEngine.Random.Range(279,351)));
			rand = rand % 100;
			if (rand > 20 && rand < 70)
			{
				filaretordre = true;
			}
		}
	}
}
