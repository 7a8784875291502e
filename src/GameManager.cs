/*
 * Runs one timed round of a number-sum puzzle: numbered buttons are spawned in rows and dropped
 * from the top, a target is built by summing the values of randomly chosen buttons, and Update
 * scores and clears the player's selection once the clicked values add up to that target. Start
 * reads the level and target score, then StartGame resets state and launches the RunTime,
 * NumberSpawn and GiftRoutine coroutines, all of which stall while gamePaused is set. The click
 * helpers, Update, the booster methods and getNewTarget share sum, targetNumber,
 * pressedButtonToDestroy and hintList. Bonus and malus flags set by scoring, level setup or
 * GiftRoutine are consumed by the next dropNumbers call. When the clock reaches zero, timeUp
 * chooses win or loss from the stars earned, or in survival mode from how many buttons remain, and
 * saves progress in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Start call; any later instance destroys this component instead of replacing
    /// it.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// The eight column x positions, spaced 237 apart, shared by every spawn and drop; an index
    /// into this array is a column number, and its length is the row width used in all row
    /// arithmetic.
    /// </summary>
    public static int[] button_locations = { -836, -599, -362, -125, 112, 349, 586, 823};
    /// <summary>
    /// Buttons currently selected by the player, in selection order; cleared whenever a target is
    /// matched or a booster resets the board.
    /// </summary>
    protected List <GameObject> pressedButtonToDestroy;
    /// <summary>
    /// Values of the buttons that were summed to build the current target, which give_player_hint
    /// reads and consumes.
    /// </summary>
    protected List <int> hintList;
    private Color targetNumberTextColor;
    /// <summary>
    /// Row count chosen by levelSetup for the level: 5 disables periodic drops, 2 or above 6 means
    /// survival mode, and above 6 also selects a prebuilt survival block.
    /// </summary>
    private int nombreDeLigneAuDepart;
    /// <summary>
    /// targetNumber is the value the player must reach; sum is the running total of the selected
    /// buttons, compared with it every frame.
    /// </summary>
    protected int targetNumber = 1, sum;
    protected int _score , level, playTime;
    protected int timeTotalGame = 90;
    protected float dropFrq = 1;
    protected int timeAlarm = 5;
    private int dropPosition, maxDroppedObjects;
    public GameObject  TutorialHint , TutorialText; 
    public Text targetNumberText;
    public Text pointsText;
    public Text clockText;
    protected AudioSource audioSource;
    public GameObject button;
    public GameObject[] blocSurvival;
    public Transform topLimitTransform;
    public Sprite yellowStar;
    protected bool gamePaused;
    private levelSetup levelSetupManager;
    public GameObject[] stars ;
    private int etoiles, targetScore ;
    /// <summary>
    /// Derived in StartGame from nombreDeLigneAuDepart; in this mode stars and the progress bar are
    /// removed, and time bonuses and maluses swap direction.
    /// </summary>
    private bool isSurvivalMode;
    /// <summary>
    /// One flag per star, set once its animation has played so the same star is never animated
    /// twice in a round.
    /// </summary>
    private bool[] etoilesAnimEntry;
    //bonus&malus
    public GameObject bombBooster;
    public GameObject timeBooster;
    public GameObject hintBooster;
    public GameObject bonusBooster;
    public GameObject malusBooster;
    /// <summary>
    /// Makes the next dropNumbers put a random bonus or malus in its first slot; set by
    /// GiftRoutine, level 1 or repeated failed trials.
    /// </summary>
    protected bool dropGift;
    public GameObject shineParticles;
    public GameObject starParticles;
    public GameObject explosionPrefabs;
    public GameObject scoreTextInfoMessage;
    public GameObject evil;
    public GameObject malusTimeText;
    public GameObject bonusTimeText;
    public GameObject scoreSoundObject;
    //sounds
    public AudioClip plopSound, magical02, levelUpSound, evilLaugh, areYouReady, goooo, hurryUpSound, perfectSound, amazingSound, fantasticSoud;
    /// <summary>
    /// giveBoosterAfterNiceAnswer makes the next drop start with a bomb, hint or time booster and
    /// takes priority over dropGift; numbersSetToUnique changes how many buttons the next target
    /// uses.
    /// </summary>
    protected bool giveBoosterAfterNiceAnswer, numbersSetToUnique;
    /// <summary>
    /// helpPlayer lowers GiftRoutine's threshold so gifts come more often; giveTutorial keeps the
    /// level 1 hint text updated until the first match.
    /// </summary>
    private bool helpPlayer, giveTutorial;
    //PROGRESS BAR
    public GameObject scoreProgressBar;
    /// <summary>
    /// Scales the bar against targetScore + 2150, the three-star threshold, so a full bar means
    /// three stars. Ratios at or below 0.06 leave the bar untouched. With targetScore 1000 and
    /// score 630, r is 0.2, giving a width of 84 and x of -477.5.
    /// </summary>
    private void updateScoreProgressBar()
    {
        float r = (float)_score / (targetScore + 2150);
        if (r > 0.06f)
        {
            r = Mathf.Clamp(r, 0.06f, 1f);
            Transform t = scoreProgressBar.transform;
            Vector2 o = t.GetComponent<RectTransform>().sizeDelta;
            o.x = 420 * r;
            t.GetComponent<RectTransform>().sizeDelta = o;

            Vector3 l = t.localPosition;
            // 210 is half of the 420 maximum width, so x moves by half the width change; with a
            // centered pivot this keeps the left edge at -519.5.
            l.x = -519.5f + 210 * r;
            t.localPosition = l;
        }
    }

    //la méthode Start est appelée quand le jeu est lancé, son rôle est d'initialiser les variables du jeu
    private void Start()
    {
        if (instance == null) { instance = this; }
        else { Destroy(this); }

        giveTutorial = false;
        // levelSetupManager and level must be ready before StartGame, which reads row count, drop
        // frequency, game time and drop size from them.
        levelSetupManager = GetComponent<levelSetup>();
        topLimitTransform.SetParent(this.gameObject.transform, true);
        audioSource = GetComponent<AudioSource>();
        audioSource.PlayOneShot(areYouReady);
        helpPlayer = false ;
        level = VariableManager.instance.getLevelToPlay();
        // targetScore is the one-star threshold; two stars need 650 more and three stars need 2150
        // more.
        targetScore = scoreTarget.instance.getScoreTargetForLevel(level);
        if (level == 1)
        {
            giveTutorial = true;
            TutorialHint.SetActive(true);
            TutorialText.SetActive(true);
        }
        if (!isSurvivalMode)
        {
            // Maps the one- and two-star thresholds onto the same scale as the progress bar. With
            // targetScore 1000, pos1 is 1000/3150 × 375.4 − 185.7 ≈ −66.5 and pos2 is 1650/3150 ×
            // 375.4 − 185.7 ≈ 10.9.
            float pos1 = ((float)targetScore / (targetScore + 2150)) * 375.4f - 185.7f;
            float pos2 = ((float)(targetScore + 650) / (targetScore + 2150)) * 375.4f - 185.7f;
            Vector3 v = stars[0].transform.localPosition;
            v.x = pos1;
            stars[0].transform.localPosition = v;
            v = stars[1].transform.localPosition;
            v.x = pos2;
            stars[1].transform.localPosition = v;
        }
        StartGame();
    }

    void Update()
    {
        // A match needs at least one selected button, so a zero target with nothing selected never
        // scores.
        if (!gamePaused && targetNumber == sum && pressedButtonToDestroy.Count > 0)
        {
            if(level == 1 && giveTutorial)
            {
                giveTutorial = false;
                Destroy(TutorialHint);
                Destroy(TutorialText);

            }
            scoreSoundObject.GetComponent<AudioSource>().Play();
            sum = 0;
            // The score grows quadratically with the number of buttons used: n(n+1)×5, so 3
            // buttons give 60 and 10 buttons give 550.
            int scoreAjute = (pressedButtonToDestroy.Count * ((pressedButtonToDestroy.Count) + 1)) * 5;
            _score += scoreAjute;
            sendAddedScoreMessage(scoreAjute);
            if (!isSurvivalMode)
            {
                //PROGRESS BAR
                updateScoreProgressBar();
                // Only one branch runs per match, and jumping straight to a higher band also
                // animates every lower star not yet shown. The first band needs strictly more than
                // targetScore, while the higher bands include their lower bound.
                if (_score > targetScore && _score < targetScore + 650 && !etoilesAnimEntry[0])
                {
                    etoiles = 1;
                    startEtoilesAnimation(0);
                }
                else if (_score >= targetScore + 650 && _score < targetScore + 2150 && !etoilesAnimEntry[1])
                {
                    etoiles = 2;
                    if (!etoilesAnimEntry[0])
                    {
                        startEtoilesAnimation(0);
                    }
                    startEtoilesAnimation(1);
                }
                else if (_score >= targetScore + 2150 && !etoilesAnimEntry[2])
                {
                    etoiles = 3;
                    if (!etoilesAnimEntry[0])
                    {
                        startEtoilesAnimation(0);
                    }
                    if (!etoilesAnimEntry[1])
                    {
                        startEtoilesAnimation(1);
                    }
                    startEtoilesAnimation(2);
                }
            }
            int score = pressedButtonToDestroy.Count;
            // 10 to 14 buttons only plays a sound; 15 or more also queues a booster for the next
            // drop and picks one of two sounds, amazing for j in 11..29 (19 of 40 values).
            if ((score) > 9 && (score) < 15)
            {
                audioSource.PlayOneShot(perfectSound);
            }
            else if ((score) >= 15)
            {
                giveBoosterAfterNiceAnswer = true;
                int j = Random.Range(0, 40);
                if (j > 10 && j < 30)
                {
                    audioSource.PlayOneShot(amazingSound);

                }
                else
                {
                    audioSource.PlayOneShot(fantasticSoud);

                }

            }

            // Buttons are destroyed here, before getNewTarget searches by tag, so the new target
            // cannot reuse them.
            clearPressedButtonToDestroy();
            // Levels with 5 starting rows get no periodic drops from NumberSpawn, so exactly as
            // many buttons as were cleared are dropped back.
            if (nombreDeLigneAuDepart == 5)
            {
                dropNumbers(score);
            }
            pointsText.text = "" + _score;
            getNewTarget();

        }
        
    }

    //méthode qu'on appelle lors d'un click sur un bouton pour ajouter le score de ce bouton au score total
    //chaque fois qu'on clique sur un bouton son score est ajouté au score total
    public void plus_targetNumber(int plus)
    {
        // sum is compared with targetNumber in Update; the sum and the selection list are updated
        // by separate calls and must stay in step.
        sum += plus;

    }
    //minus_targetNumber soustrait un score du score total à chaque fois qu'on clique du même bouton
    public void minus_targetNumber(int sub)
    {
        sum -= sub;
    }

    //cette méthode sert à stocker les boutons qu'on à clické dans la liste pressedButtonToDestroy
    public void addPressedButtonToDestroy(GameObject go)
    {
        // The list is the set that Update destroys on a match and whose size sets the score.
        pressedButtonToDestroy.Add(go);
    }

    public void rmPressedButtonToDestroy(GameObject go)
    {
        // Removing a button that is not in the list leaves it unchanged.
        pressedButtonToDestroy.Remove(go);
    }

    //cette méthode détruit les boutons contenus dans la liste pressedButtonToDestroy
    protected void clearPressedButtonToDestroy()
    {
        // Each button must carry a Number_Manager, whose color tints its particle burst; the burst
        // is parented to this object at the button's local position and removed after 10 seconds.
        foreach (GameObject go in pressedButtonToDestroy)
        {
            GameObject shine = Instantiate(shineParticles);
            shine.GetComponent<ParticleSystem>().startColor = go.GetComponent<Number_Manager>().getColor();
            shine.transform.SetParent(this.gameObject.transform, false);
            shine.transform.localPosition = go.transform.localPosition;
            Destroy(shine, 10f);
            // DestroyImmediate removes the button this frame, so the later tag search in
            // getNewTarget no longer finds it.
            DestroyImmediate(go);
        }
        pressedButtonToDestroy.Clear();
    }

    /// <summary>
    /// Runs once per round: places any menu boosters, fills the board, sets the first target, then,
    /// except for 5-row levels, keeps dropping buttons every dropFrq seconds for as long as the
    /// object lives.
    /// </summary>
    protected virtual IEnumerator NumberSpawn()
    {
        dropBoostersAtStart();
        int n = nombreDeLigneAuDepart;
        if (n > 6)
        {
            // Row counts 7 and up select a prebuilt block, 7 mapping to blocSurvival[0].
            GameObject myBloc = Instantiate(blocSurvival[n - 7]);
            myBloc.transform.SetParent(this.gameObject.transform, false);
        }
        else
        {
            // Creates n full rows, one button every 0.05 seconds, holding while paused.
            for (int i = 0; i < (button_locations.Length * n); i++)
            {
                yield return new WaitForSeconds(0.05f);
                while (gamePaused)
                {
                    yield return new WaitForSeconds(0.5f);
                }
                GameObject new_button = Instantiate(button) as GameObject;
                new_button.transform.SetParent(this.gameObject.transform, false);
                // The height uses integer division of 220×i by 8, so buttons within a row step
                // upward: i=1 gives −1273, i=7 gives −1108, and i=8 starts the next row at −1080.
                new_button.transform.localPosition = new Vector3(button_locations[i % button_locations.Length], -1300 + (220 * i / (button_locations.Length)), 0f);
            }
        }
        getNewTarget();
        if (n == 5){
            yield break;
        }
        // The drop size depends on how many numbers are on the board. Fewer than 16 gives 8..15.
        // 16..23 gives maxDroppedObjects. 24..31 gives 2..maxDroppedObjects−1. 32 or more gives
        // 2..4. Survival blocks use only the first rule and otherwise 2..maxDroppedObjects−1.
        while (true)
        {
            yield return new WaitForSeconds(dropFrq);
            // While paused it polls every half second without dropping.
            if (gamePaused)
            {
                yield return new WaitForSeconds(0.5f);
                continue;
            }
            GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
            if (nombreDeLigneAuDepart > 6)
            {
                if (tab.Length < (button_locations.Length * 2))
                {
                    dropNumbers(Random.Range(button_locations.Length, 2 * button_locations.Length));
                }
                else
                {
                    dropNumbers(Random.Range(2, maxDroppedObjects));
                }
            }
            else if (tab.Length < (button_locations.Length * 2))
            {
                dropNumbers(Random.Range(button_locations.Length, 2 * button_locations.Length));
            }
            else
            if (tab.Length < (button_locations.Length * 3) && tab.Length >= (button_locations.Length * 2))
            {
                dropNumbers(maxDroppedObjects);
            }
            else
            if (tab.Length >= (button_locations.Length * 3) && tab.Length < (button_locations.Length * 4))
            {
                dropNumbers(Random.Range(2, maxDroppedObjects));
            }
            else
            {
                dropNumbers(Random.Range(2, 5));
            }
        }
    }


    //la méthode StartGame est appelée au Start ou lors du clique sur un niveau pour (re) commencer le jeu (à initialiser)
    public virtual void StartGame()
    {
        VariableManager.instance.setTimeUp(false);
        // Resets every piece of round state that Update, dropNumbers and getNewTarget read, so all
        // of it must be set before the coroutines start at the end.
        pressedButtonToDestroy = new List<GameObject>();
        hintList = new List<int>();
        etoiles = 0;
        sum = 0;
        timeAlarm = 10;
        etoilesAnimEntry = new bool[3];
        etoilesAnimEntry[0] = false;
        etoilesAnimEntry[1] = false;
        etoilesAnimEntry[2] = false;
        numbersSetToUnique = false;
        dropGift = false;
        giveBoosterAfterNiceAnswer = false;
        _score = 0;
        pointsText.text = "" + _score;
        gamePaused = false;
        nombreDeLigneAuDepart = levelSetupManager.getNombreDeLigneAuDepart(level);
        // Survival mode is inferred from the row count, not from the level number.
        isSurvivalMode = (nombreDeLigneAuDepart == 2 || nombreDeLigneAuDepart > 6);
        VariableManager.instance.setSurvivalMode(isSurvivalMode);
        if (isSurvivalMode)
        {
            // Removes the parent of the progress bar and every star. Star and bar code is guarded
            // by isSurvivalMode, which is set just above.
            Destroy(scoreProgressBar.transform.parent.gameObject);
            foreach (GameObject go in stars)
            {
                Destroy(go);
            }
        }
        dropFrq = levelSetupManager.getDropFreq(level);
        timeTotalGame = playTime = levelSetupManager.getGameTime(level);
        maxDroppedObjects = levelSetupManager.getMaxDroppedObjects(level);
        VariableManager.instance.setTargetScore(targetScore);
        if (!PlayerPrefs.HasKey("MISSION_Lucky 1")){
            PlayerPrefs.SetInt("MISSION_Lucky 1", 1);
        }
        if (level == 100){
            // Level 100 overrides the configured time with 240 seconds.
            timeTotalGame = playTime = 240;
        }
        StartCoroutine("RunTime");
        // A stored trial count above 5 for this level switches on extra help; −1 marks the count
        // as inactive.
        if (PlayerPrefs.HasKey("NUMBER_TRIAL_LEVEL" + level) && (PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL" + level) != -1))
        {
            int numbertrial = PlayerPrefs.GetInt("NUMBER_TRIAL_LEVEL" + level);
            if (numbertrial > 5)
            {
                dropGift = true;
                giveBoosterAfterNiceAnswer = true;
                helpPlayer = true;
            }
        }
        if (level == 1)
        {
            dropGift = true;
            giveBoosterAfterNiceAnswer = true;
        }
        // The coroutines are started by name after all fields are set, since each reads them on
        // its first step.
        StartCoroutine("NumberSpawn");
        StartCoroutine("GiftRoutine");
    }

    //la méthode pour mettre le jeu en pause
    public void DoPause()
    {
        // Freezes the physics and disables the buttons of every number and booster; coroutines
        // check gamePaused themselves.
        gamePaused = true;
        GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject b in tab)
        {
            b.GetComponent<Button>().interactable = false;
            b.GetComponent<Rigidbody2D>().isKinematic = true;
        }
        GameObject[] tab2 = GameObject.FindGameObjectsWithTag("Booster");
        foreach (GameObject b in tab2)
        {
            b.GetComponent<Button>().interactable = false;
            b.GetComponent<Rigidbody2D>().isKinematic = true;
        }
    }

    //la méthode pour relancer le jeu après pause
    public void UnPause()
    {
        // Undoes DoPause for objects that exist now; objects destroyed in between are not
        // affected.
        gamePaused = false;
        GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject b in tab)
        {
            b.GetComponent<Button>().interactable = true;
            b.GetComponent<Rigidbody2D>().isKinematic = false;
        }
        GameObject[] tab2 = GameObject.FindGameObjectsWithTag("Booster");
        foreach (GameObject b in tab2)
        {
            b.GetComponent<Button>().interactable = true;
            b.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }

    //cette méthode est appelée à la fin d'une partie, elle sert à détruire les boutons restants
    protected virtual void GameOver()
    {
        // Clears the board and stores the final score; the win and lose paths call it before
        // notifying the menu.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject go in gos)
        {
            Destroy(go);
        }
        GameObject[] boos = GameObject.FindGameObjectsWithTag("Booster");
        foreach (GameObject go in boos)
        {
            Destroy(go);
        }
        VariableManager.instance.setLastScore(_score);
    }

    //la coroutine RunTime déclenche le compte à rebours d'une partie et affiche le temps réstant
    protected IEnumerator RunTime()
    {
        // Counts down one second per tick, holding while paused. A time malus can push playTime
        // below zero, which also ends the loop before timeUp.
        while (playTime > 0)
        {
            while (gamePaused)
            {
                yield return new WaitForSeconds(.5f);
            }
            yield return new WaitForSeconds(1f);
            playTime--;
            // 75 seconds shows 1:15. Below 60 the minutes are dropped, and playHurryUpSound is
            // checked on every tick.
            if (playTime >= 60)
            {
                clockText.text = (playTime / 60) + ":" + (playTime % 60).ToString("D2");
            }
            else
            {
                playHurryUpSound();
                clockText.text = "0:" + playTime.ToString("D2");
            }
        }
        timeUp();
    }

    //la méthode qui sert à faire sortir des boutons du haut de l'écran, c'est la méthode la plus importante
    protected void dropNumbers(int number)//pour drop N boutons
    {
        //cette liste me sert à savoir quelle est la positon pour drop un nombre
        //la liste contient les index des positions sur l'axe x
        List<int> dropPositionList = new List<int>();
        for(int j = 0; j < button_locations.Length; j++)
        {
            dropPositionList.Add(j);
        }
        // For 19 buttons: dropLine is 3 and finalList is [8, 8, 3]. The first row sits 600 below
        // the limit, the second 400 and the remainder 200. For 8 buttons, dropLine is 1 and
        // finalList is [8, 0].
        int dropLine = 1;
        if (number > button_locations.Length)
        {
            dropLine = (number / button_locations.Length) + 1;
        }
        int numberToDrop = number / button_locations.Length;
        int reste = number % button_locations.Length;
        List<int> finalList = new List<int>();
        for(int k = 0; k < numberToDrop; k++)
        {
            finalList.Add(button_locations.Length);
        }
        finalList.Add(reste);
        for (int i=0; i < finalList.Count; i++)
        {
            for(int j = 0; j < finalList[i]; j++)
            {
                
                GameObject myNewButton;
                // Only the first slot of the first group can become a booster, and the flag that
                // caused it is cleared at once.
                if (dropGift || giveBoosterAfterNiceAnswer)
                {
                    if (j == 0 && i == 0)
                    {
                        if (giveBoosterAfterNiceAnswer)
                        {
                            giveBoosterAfterNiceAnswer = false;
                            int choice;
                            // Survival mode always gets a bomb; otherwise bomb, hint and time are
                            // equally likely.
                            if (isSurvivalMode)
                            {
                                choice = 0;   
                            }
                            else
                            {
                                choice = Random.Range(0, 3);
                            }
                            if (choice == 0)
                            {
                                myNewButton = Instantiate(bombBooster);

                            }
                            else if (choice == 1)
                            {
                                myNewButton = Instantiate(hintBooster);

                            }
                            else
                            {
                                myNewButton = Instantiate(timeBooster);

                            }
                        }
                        else
                        {
                            dropGift = false;
                            // Bonus wins when the time-scaled random value modulo 100 falls below
                            // 57, otherwise malus.
                            int random = Mathf.RoundToInt(Time.time * Random.Range(279, 351));
                            if ((random % 100) < 57)
                            {
                                myNewButton = Instantiate(bonusBooster);

                            }
                            else
                            {
                                myNewButton = Instantiate(malusBooster);

                            }
                        }
                    }
                    else
                    {
                        myNewButton = Instantiate(button) as GameObject;
                    }
                }
                else
                {
                     myNewButton = Instantiate(button) as GameObject;
                }

                // Objects created during a pause are destroyed at once instead of being placed.
                if (gamePaused)
                {
                    DestroyImmediate(myNewButton);
                }
                else
                {
                    myNewButton.transform.SetParent(this.gameObject.transform, false);
                    // dropPositionList holds the columns not yet used in this row. With j from 0
                    // to 7 its size is 8−j, so each row uses all 8 columns once. The list refills
                    // when empty, so a partial row starts fresh.
                    int goRight = Random.Range(0, 8 - j);
                    myNewButton.transform.localPosition = new Vector3(button_locations[dropPositionList[goRight]], topLimitTransform.localPosition.y - (200f * dropLine), 0f);
                    dropPositionList.RemoveAt(goRight);
                    if (dropPositionList.Count == 0)
                    {
                        for (int rm = 0; rm < button_locations.Length; rm++)
                        {
                            dropPositionList.Add(rm);
                        }
                    }
                    // After every eighth button the next row is placed 200 units higher.
                    if ((j + 1) % button_locations.Length == 0)
                    {
                        dropLine--;
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Builds a new target by summing the values of distinct, randomly chosen buttons on the board,
    /// and records those values in hintList.
    /// </summary>
    protected virtual void getNewTarget()
    {
        hintList.Clear();
        GameObject[] numberButtons = GameObject.FindGameObjectsWithTag("Number");
        if (numberButtons.Length == 0)
        {
            // With an empty board it retries after one second through
            // waitPopulationToGetNewTarget, which calls back here.
            StartCoroutine("waitPopulationToGetNewTarget");
        }
        else
        {
            List<GameObject> numberButtonsList = new List<GameObject>(numberButtons);
            int numbersForTarget;
            if (numbersSetToUnique)
            {
                // After all numbers were set to one value, the count is 1 to Length−1.
                numbersForTarget = Random.Range(1, numberButtons.Length);
                numbersSetToUnique = false;
            }
            else
            if (nombreDeLigneAuDepart == 2 || nombreDeLigneAuDepart > 6)
            {
                 // Survival targets use 1 to 4 buttons; other modes use 2 to 7. The choice is
                 // taken from the time scaled by a random factor.
                 numbersForTarget = Mathf.RoundToInt((Time.time) * Random.Range(234, 567)) % 4 + 1;

            }
            else
            {
                numbersForTarget = Mathf.RoundToInt((Time.time) * Random.Range(234, 567)) % 6 + 2;
            }
            // The count is capped below the number of buttons available.
            if (numbersForTarget > numberButtons.Length)
            {
                numbersForTarget = Random.Range(1, numberButtons.Length);
            }
            int randomNumber = Random.Range(0, numberButtonsList.Count);
            // Values are parsed from each button's child Text, so a label that is not an integer
            // makes int.Parse throw.
            targetNumber = int.Parse(numberButtonsList[randomNumber].GetComponentInChildren<Text>().text);
            hintList.Add(int.Parse(numberButtonsList[randomNumber].GetComponentInChildren<Text>().text));
            // Each chosen button is removed from the working list, so no button is counted twice,
            // although two buttons with equal values both can be.
            numberButtonsList.RemoveAt(randomNumber);
            for (int i = 1; i < numbersForTarget; i++)
            {
                randomNumber = Random.Range(0, numberButtonsList.Count);
                hintList.Add(int.Parse(numberButtonsList[randomNumber].GetComponentInChildren<Text>().text));
                targetNumber += int.Parse(numberButtonsList[randomNumber].GetComponentInChildren<Text>().text);
                numberButtonsList.RemoveAt(randomNumber);
            }
            
            targetNumberText.text = targetNumber.ToString();
            if (giveTutorial)
            {
                // For target 7 the hint reads "7 = ? + ?".
                string tuto = targetNumber.ToString() + " = ? + ?";
                TutorialHint.GetComponent<Text>().text = tuto;
            }
        }
    }

    /// <summary>
    /// Returns a button value chosen by level. Int Random.Range excludes its upper bound, so
    /// Range(1, 6) yields 1..5. Levels below 6 get 1..5 and levels 6 to 9 get 1..9.
    /// </summary>
    public virtual int getRandomNumber()
    {
        int nb;
        if (level < 6)
            nb = Random.Range(1, 6);
        else
        if (level > 5 && level < 10)
            nb = Random.Range(1, 10);
        else
        if (level == 10)
        {
            // −9..9, with 0 replaced by 10.
            nb = Random.Range(-9, 10);
            if (nb == 0)
                nb = 10;
        }
        else
        if (level == 11)
        {
            nb = Random.Range(-9, 10);
            if (nb == 0)
                nb = 10;
        }
        else
        if (level == 12)
            nb = getRand3Numbers(2, 9, -5);
        else
        if (level == 13)
            nb = getRand3Numbers(3, 5, 7);
        else
        if (level == 14)
            nb = getRand3Numbers(2, 6, 10);
        else
        if (level == 15)
            nb = getRand3Numbers(1, 11, -4);
        else
        if (level == 16)
            nb = getRand2Numbers(-2, 11);
        else
        if (level == 17)
            nb = getRand3Numbers(6, 7, 8);
        else
        if (level == 18)
            nb = 2 * Random.Range(1, 6);
        else
        if (level == 19)
            nb = getRand2Numbers(2, 5);
        else
        if (level == 20)
            nb = getRand2Numbers(3, 7);
        else
        if (level == 21)
            nb = 3 * Random.Range(1, 6);
        else
        if (level == 22)
            nb = getRand2Numbers(3, 8);
        else
        if (level == 23)
            nb = getRand2Numbers(6, 5);
        else
        if (level == 24)
            nb = getRand2Numbers(3, 4);
        else
        if (level == 25)
            nb = getRand2Numbers(2, 9);
        else
        if (level == 26)
            nb = 4 * Random.Range(1, 6);
        else
        if (level == 27)
            nb = getRand2Numbers(2, 3);
        else
        if (level > 27 && level < 37)
            nb = Random.Range(1, 10);
        else
        if (level > 36 && level < 46)
        {
            // −9..9, with 0 replaced by a value in 1..9.
            nb = Random.Range(-9, 10);
            if (nb == 0)
                nb = Random.Range(1, 10);
        }
        else
        if (level > 45 && level < 53)
            nb = Random.Range(1, 20);
        else
        if (level == 53)
            nb = getRand2Numbers(-2, 7);
        else
        if (level == 54)
            nb = getRand2Numbers(-3, 8);
        else
        if (level > 54 && level < 63)
        {
            // −9..19, with 0 replaced by a value in −9..−2.
            nb = Random.Range(-9, 20);
            if (nb == 0)
                nb = Random.Range(-9, -1);
        }
        else
        if (level == 63)
        {
            // −5..4, with 0 replaced by a value in −5..−2.
            nb = Random.Range(-5, 5);
            if (nb == 0)
                nb = Random.Range(-5, -1);
        }
        else
        if (level == 64)
            nb = 5 * Random.Range(1, 6);
        else
        if (level == 65)
            nb = getRand2Numbers(-7, 8);
        else
        if (level == 66)
            nb = getRand2Numbers(-4, 9);
        else
        if (level == 67)
            nb = getRand2Numbers(-5, 7);
        else
        if (level == 68)
            nb = getRand2Numbers(-1, 6);
        else
        if (level == 69)
            nb = getRand2Numbers(-3, 7);
        else
        if (level == 70)
            nb = getRand2Numbers(-7, 11);
        else
        if (level == 71)
            nb = getRand2Numbers(-6, 7);
        else
        if (level == 72)
            nb = getRand2Numbers(-8, 9);
        else
        if (level == 73)
            nb = 2 * Random.Range(1, 6);
        else
        if (level == 74)
            nb = getRand3Numbers(-3, 9, 7);
        else
        if (level == 75)
            nb = getRand3Numbers(-4, 8, 3);
        else
        if (level == 76)
            nb = getRand3Numbers(-6, 7, 2);
        else
        if (level == 77)
            nb = getRand3Numbers(-1, 3, -2);
        else
        if (level == 78)
            nb = getRand3Numbers(-2, -4, 9);
        else
        if (level == 79)
            nb = getRand3Numbers(-2, -3, 8);
        else
        if (level == 80)
            nb = getRand3Numbers(2, 15, -4);
        else
        if (level == 81)
            nb = getRand3Numbers(-7, 5, 6);
        else
        if (level == 82)
            nb = getRand3Numbers(-3, -4, 17);
        else
        if (level == 83)
            nb = getRand3Numbers(-2, -1, 10);
        else
        if (level == 84)
            nb = getRand3Numbers(-3, -2, 13);
        else
        if (level == 85)
            nb = getRand3Numbers(-5, -6, 16);
        else
        if (level == 86)
            nb = 4 * Random.Range(1, 6);
        else
        if (level == 87)
            nb = getRand3Numbers(-3, -7, 23);
        else
        if (level == 88)
            nb = getRand3Numbers(-9, -6, 15);
        else
        if (level == 89)
            nb = getRand3Numbers(-1, -2, 31);
        else
        if (level == 90)
            nb = getRand3Numbers(-1, -2, 7);
        else
        if (level == 91)
            nb = getRand3Numbers(-3, -4, 2);
        else
        if (level == 92)
            nb = getRand2Numbers(-5, 25);
        else
        if (level == 93)
            nb = getRand2Numbers(-9, 7);
        else
        if (level == 94)
            nb = 3 * Random.Range(1, 6);
        else
        if (level == 95)
            nb = getRand2Numbers(-9, 18);
        else
        if (level == 96)
            nb = getRand2Numbers(-8, 19);
        else
        if (level == 97)
        {
            // Only primes up to 19.
            int[] primes = { 2, 3, 5, 7, 11, 13, 17, 19 };
            nb = primes[Random.Range(0, primes.Length)];
        }
        else
        if (level == 98)
            nb = 4 * Random.Range(1, 4);
        else
        if (level == 99)
            nb = 2 * Random.Range(1, 6);
        else
        {
            // Any level not listed, level 100 included, picks either a negative value in −9..−1 or
            // a prime up to 29.
            int[] primes = { 2, 3, 5, 7, 11, 13, 17, 19, 23, 29 };
            int length = primes.Length;
            nb = getRand2Numbers(Random.Range(-9, 0), primes[Random.Range(0, length)]);
        }
        return nb;
    }

    protected int getRand2Numbers(int num1, int num2)
    {
        // Time.time is never negative, so rando is never negative. Remainders 14..26 (13 of 27)
        // give num1 and 0..13 (14 of 27) give num2.
        int rando = Mathf.RoundToInt((Time.time) * Random.Range(133, 259));
        if ((rando % 27) > 13)
        {
            return num1;
        }
        return num2;
    }

    protected int getRand3Numbers(int num1, int num2, int num3)
    {
        // Remainders 0..8 give num3, 10..18 give num1, and 9 or 19..26 give num2, so each of the
        // three values gets 9 of the 27 remainders.
        int rando = Mathf.RoundToInt((Time.time) * Random.Range(133, 259));
        if ((rando % 27) < 9)
        {
            return num3;
        }
        else
        if ((rando % 27) > 9 && (rando % 27) < 19)
        {
            return num1;
        }
        else
        {
            return num2;
        }
    }

    public virtual void loseGameOver()
    {
        // Clears the board and stores the score before the menu shows the loss.
        GameOver();
        VariableManager.instance.setWin(false);
        MenuManager.instance.LoseGameOver();
    }

    protected virtual void winGameOver()
    {
        // Adds this round's stars to a running total kept across rounds. The total is written
        // before GameOver, and replaying a level adds its stars again.
        if (PlayerPrefs.HasKey("NOMBRE_TOTAL_NJOUM"))
        {

            int nb_total_etoiles = PlayerPrefs.GetInt("NOMBRE_TOTAL_NJOUM") + etoiles;
            PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", nb_total_etoiles);
        }
        else
        {
            PlayerPrefs.SetInt("NOMBRE_TOTAL_NJOUM", etoiles);
        }
        GameOver();
        VariableManager.instance.setWin(true);
        MenuManager.instance.WinGameOver();
    }

    protected virtual void timeUp()
    {
        VariableManager.instance.setTimeUp(true);
        // Survival rounds always win, with stars based on buttons left: fewer than 64 gives 3, 64
        // to 79 gives 2, and 80 or more gives 1. Other rounds win only if at least one star was
        // earned.
        if (nombreDeLigneAuDepart > 6 || nombreDeLigneAuDepart == 2)
        {
            GameObject[] tab = GameObject.FindGameObjectsWithTag("Number");
            if (tab.Length < 64)
            {
                etoiles = 3;
            }
            else if (tab.Length >= 64 && tab.Length < 80)
            {
                etoiles = 2;
            }
            else
            {
                etoiles = 1;
            }
            VariableManager.instance.setEtoiles(etoiles);
            addLevelInfoToLevelSetupString(etoiles);
            winGameOver();            
        }
        else if (etoiles > 0)
        {
            VariableManager.instance.setEtoiles(etoiles);
            addLevelInfoToLevelSetupString(etoiles);
            winGameOver(); 

        }
        else
        {
            loseGameOver();
            
        }
    }

    //la méthode qui sert à augmenter la progression des niveaux de jeu (sauvegarde l'avance des joueurs)
    private void addLevelInfoToLevelSetupString(int etoiles)
    {
        string levelSetup = PlayerPrefs.GetString("levelSetup");
        int index = levelSetup.IndexOf((level - 1).ToString("D2"));
        string oldLevelInfo = levelSetup.Substring(index, 4);
        string levelInfo = (level - 1).ToString("D2") + "O" + etoiles.ToString();
        // The stored star digit is replaced only when the new count is higher, so replaying never
        // lowers a record.
        if (int.Parse(levelSetup.Substring(index + 3, 1)) < etoiles)
        {
            levelSetup = levelSetup.Replace(oldLevelInfo, levelInfo);
        }
        // When this level's entry is the last one, the next level is unlocked with 0 stars, except
        // after level 100.
        if (index + 4 == levelSetup.Length && level != 100)
        {
            levelSetup += "|" + level.ToString("D2") + "O0";
        }
        PlayerPrefs.SetString("levelSetup", levelSetup);
        PlayerPrefs.Save();
    }

    //la coroutine s'occupe de l'animation d'emplification d'un bouton (bonus & malus)
    private IEnumerator emplifyAnimation(GameObject go)
    {
        // The final scale is 15% above the scale at the start. Grow runs for 1.5 seconds, then ten
        // 25% lerps over half a second close most of the gap (0.75^10 ≈ 5.6% left) before the
        // scale snaps to the target.
        Vector3 save = go.transform.localScale * 1.15f;
        go.AddComponent<Grow>();
        yield return new WaitForSeconds(1.5f);
        Destroy(go.GetComponent<Grow>());
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.05f);
            go.transform.localScale = Vector3.Lerp(go.transform.localScale, save, 0.25f);
        }
        yield return new WaitForSeconds(0.05f);
        go.transform.localScale = save;
    }

    //méthode qui sert à ajouter au temps restant un bonus de 30s
    public void add_bonus_time()
    {
        // The clock stays blank until RunTime's next tick rewrites it. The +30 label shows for
        // 0.55 seconds, 120 units below the clock.
        clockText.text = string.Empty;
        audioSource.PlayOneShot(levelUpSound);
        GameObject myBonus2 = Instantiate(bonusTimeText);
        myBonus2.transform.SetParent(clockText.transform.parent, false);
        Vector3 pos = clockText.transform.localPosition;
        pos.y = pos.y - 120f;
        myBonus2.transform.localPosition = pos;
        Destroy(myBonus2, 0.55f);
        playTime = playTime + 30;
    }

    //méthode qui sert à exploser tous les boutons sur la même ligne ou colonne, utilisée par la bombe booster
    public void exploser_la_bombe(Vector3 position)
    {
        // Drops the current selection and resets every button before removing those within 70
        // units of the bomb's row or column. Columns are 237 apart, so only one column is hit.
        pressedButtonToDestroy.Clear();
        sum = 0;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject go in gos)
        {
            go.GetComponent<Number_Manager>().resetButton();
            if (Mathf.Abs(go.transform.localPosition.y - position.y) < 70f
                || Mathf.Abs(go.transform.localPosition.x - position.x) < 70f)
            {
                GameObject explosion = Instantiate(explosionPrefabs);
                explosion.transform.SetParent(this.gameObject.transform, false);
                explosion.transform.localPosition = go.transform.localPosition;
                DestroyImmediate(go);
            }
        }
        StartCoroutine(PlayAudioRoutine(4, plopSound));
        // A new target is built because buttons used in the old one may be gone.
        getNewTarget();
    }

    //méthode qui sert à donner des indices de nombres à selectionner 
    public void give_player_hint()
    {
        // Presses each button whose value is still in hintList and removes that value once, so
        // with hintList [3, 5] only one button showing 3 is pressed. hintList is consumed, so a
        // second hint finds fewer matches.
        pressedButtonToDestroy.Clear();
        sum = 0;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject go in gos)
        {
            go.GetComponent<Number_Manager>().resetButton();
            int score = int.Parse(go.transform.GetChild(0).gameObject.GetComponent<Text>().text);
            if (hintList.Contains(score))
            {
                go.GetComponent<Number_Manager>().pressed();
                hintList.Remove(score);
            }
        }
    }

    //méthode hint & give unique number
    public void give_player_hint_and_unique_number()
    {
        pressedButtonToDestroy.Clear();
        sum = 0;
        // One value in 1..3 is passed to every button's resetNumber; numbersSetToUnique then makes
        // the next target use 1 to Length−1 buttons.
        int randomNumber = Random.Range(1, 4);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject go in gos)
        {
            go.GetComponent<Number_Manager>().resetButton();
            go.GetComponent<Number_Manager>().resetNumber(randomNumber);
        }
        numbersSetToUnique = true;
        getNewTarget();
    }

    //méthode hint & add ten to all
    public void give_player_hint_and_add_ten()
    {
        // Clears the selection and calls addTen on every button, then builds a new target from the
        // changed values.
        pressedButtonToDestroy.Clear();
        sum = 0;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Number");
        foreach (GameObject go in gos)
        {
            go.GetComponent<Number_Manager>().resetButton();
            go.GetComponent<Number_Manager>().addTen();
        }
        getNewTarget();
    }

    //méthode qui sert à retirer un malus de temps
    public void add_malus_time(int malus)
    {
        GameObject myMalus2 = Instantiate(malusTimeText);
        myMalus2.transform.SetParent(clockText.transform.parent, false);
        Vector3 pos = clockText.transform.localPosition;
        pos.y = pos.y - 120f;
        myMalus2.transform.localPosition = pos;
        Destroy(myMalus2, 0.55f);
        // playTime may drop to zero or below; RunTime then ends its loop and calls timeUp.
        playTime = playTime - malus;
    }

    //méthode qui sert à choisir un bonus au hasard
    public void random_bonus(Vector3 position)
    {
        // About 75% of outcomes are helpful: bomb, hint, unique number or time, one in four each.
        // In survival mode the time effect removes 5 seconds, since a survival round wins when
        // time runs out.
        int chance = Mathf.RoundToInt((Time.time) * Random.Range(279, 757));
        chance = chance % 100;
        if (chance < 75)
        {
            audioSource.PlayOneShot(magical02);
            int myChoice = Random.Range(1, 5);
            switch (myChoice)
            {
                case 1:
                    exploser_la_bombe(position);
                    break;
                case 2:
                    give_player_hint();
                    break;
                case 3:
                    give_player_hint_and_unique_number();
                    break;
                default:
                    if (isSurvivalMode)
                    {
                        add_malus_time(5);
                    }
                    else
                    {
                        add_bonus_time();
                    }
                    break;
            }
        }
        else
        {
            // The remaining outcomes are harmful in both modes: time moves against the player,
            // every button gains ten, and 16 buttons are dropped.
            audioSource.PlayOneShot(evilLaugh);
            GameObject result = Instantiate(evil);
            result.transform.SetParent(this.gameObject.transform, false);
            if (isSurvivalMode)
            {
                add_bonus_time();
            }
            else
            {
                add_malus_time(5);
            }
            give_player_hint_and_add_ten();
            dropNumbers(2 * button_locations.Length);
        }
    }

    //méthode qui sert à choisir un malus au hasard
    public void random_malus(Vector3 position)
    {
        // About 75% of outcomes are harmful: time against the player, a 16-button drop, or adding
        // ten to all, each one in three.
        int chance = Mathf.RoundToInt((Time.time) * Random.Range(279, 757));
        chance = chance % 100;
        if (chance < 75)
        {
            audioSource.PlayOneShot(evilLaugh);
            GameObject result = Instantiate(evil);
            result.transform.SetParent(this.gameObject.transform, false);
            int myChoice = Random.Range(1, 4);
            switch (myChoice)
            {
                case 1:
                    if (isSurvivalMode)
                    {
                        add_bonus_time();
                    }
                    else
                    {
                        add_malus_time(5);
                    }
                    break;
                case 2:
                    dropNumbers(2 * button_locations.Length);
                    break;
                default:
                    give_player_hint_and_add_ten();
                    break;
            }
        }
        else
        {
            // The rest reward the player: unique values, then a bomb at the booster's position,
            // then time in the player's favour.
            audioSource.PlayOneShot(magical02);
            give_player_hint_and_unique_number();
            exploser_la_bombe(position);
            if (isSurvivalMode)
            {
                add_malus_time(5);
            }
            else
            {
                add_bonus_time();
            }
        }
    }

    //méthode pour les boosters récupérés du menu (pas les boosters atteints pendant le jeu)
    public void dropBoostersAtStart()
    {
        // Boosters bought in the menu are placed on the top drop row. pos2 is 1 or 2 columns after
        // pos1, and pos3 is 1 to 4 after pos2, modulo 8, so the hint never lands in the bomb's
        // column. Each booster placed uses up one from the stock and clears its in-use flag.
        int pos1 = 0, pos2 = 0, pos3 = 0;
        if (VariableManager.instance.boosterInUse("bomb"))
        {
            GameObject boost = Instantiate(bombBooster);
            boost.transform.SetParent(this.gameObject.transform, false);
            pos1 = Random.Range(0, button_locations.Length);
            boost.transform.localPosition = new Vector3(button_locations[pos1], topLimitTransform.localPosition.y - 200f, 0f);
            VariableManager.instance.decreaseBoosterNumber("bomb");
            VariableManager.instance.setboosterInUse("bomb", false);
        }
        if (VariableManager.instance.boosterInUse("time"))
        {
            GameObject boost = Instantiate(timeBooster);
            boost.transform.SetParent(this.gameObject.transform, false);
            pos2 = (pos1 + Random.Range(1, 3)) % button_locations.Length;
            boost.transform.localPosition = new Vector3(button_locations[pos2], topLimitTransform.localPosition.y - 200f, 0f);
            VariableManager.instance.decreaseBoosterNumber("time");
            VariableManager.instance.setboosterInUse("time", false);
        }
        if (VariableManager.instance.boosterInUse("hint"))
        {
            GameObject boost = Instantiate(hintBooster);
            boost.transform.SetParent(this.gameObject.transform, false);
            pos3 = (pos2 + Random.Range(1, 5)) % button_locations.Length;
            boost.transform.localPosition = new Vector3(button_locations[pos3], topLimitTransform.localPosition.y - 200f, 0f);
            VariableManager.instance.decreaseBoosterNumber("hint");
            VariableManager.instance.setboosterInUse("hint", false);
        }
    }

    //la coroutine GiftRoutine s'occupe de donner périodiquement un bonus/malus pendant le jeu en cours
    public IEnumerator GiftRoutine()
    {
        while(true){
            // Every 37 seconds, and in 37-second steps while paused, a gift is queued when the
            // chance remainder exceeds prob: about 34% normally, 46% on levels 51 and 52, and 74%
            // when helpPlayer is set.
            yield return new WaitForSeconds(37f);
            while (gamePaused)
            {
                yield return new WaitForSeconds(37f);
            }
            int chance = Mathf.RoundToInt((Time.time) * Random.Range(279, 775));
            int prob = 65;
            if (level == 51 || level == 52)
            {
                prob = 53;
            }
            if (helpPlayer)
            {
                prob = 25;
            }
            if ((chance % 100) > prob)
            {
                dropGift = true;
            }
        }


    }

    //méthode d'anime des étoiles
    private void startEtoilesAnimation(int i)
    {
        // Marks the star as shown, swaps in the yellow sprite, enlarges it by 15% and spawns
        // particles at its world position for 10 seconds.
        audioSource.PlayOneShot(levelUpSound);
        etoilesAnimEntry[i] = true;
        stars[i].GetComponent<Image>().sprite = yellowStar;
        stars[i].transform.localScale = 1.15f * stars[i].transform.localScale;
        GameObject go = Instantiate(starParticles);
        go.transform.SetParent(this.gameObject.transform, false);
        go.transform.position = stars[i].transform.position;
        Destroy(go, 10f);
    }

    //méthode qui sert à envoyer un message bonus en fonction des points de scor trouvés
    public void sendAddedScoreMessage(int addedScore)
    {
        // Shows "+60" for a 60-point match; the popup grows and is destroyed after one second.
        GameObject go = Instantiate(scoreTextInfoMessage);
        go.transform.SetParent(this.gameObject.transform, false);
        go.GetComponent<Text>().text = "+" + addedScore;
        go.AddComponent<Grow>();
        Destroy(go, 1f);
    }

    //méthode qui sert à jouer des sons en coroutine (jusqu'à la fin de l'audio)
    private IEnumerator PlayAudioRoutine(int times, AudioClip mySound)
    {
        // Plays the clip the given number of times, waiting one clip length between plays so they
        // do not overlap.
        for (int i = 0; i < times; i++)
        {
            audioSource.PlayOneShot(mySound, 0.7f);
            yield return new WaitForSeconds(mySound.length);
        }
    }

    //méthode pour jour le son HurryUp
    private void playHurryUpSound()
    {
        // Only reached when under a minute remains. Build scene 3 warns at 5 seconds; scene 2
        // warns at 30 and 10 seconds, and only in normal mode with no star earned yet.
        int sceneIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        if (sceneIndex == 3 && playTime == 5)
        {
            audioSource.PlayOneShot(hurryUpSound);
        }
        else if (sceneIndex == 2 && !isSurvivalMode && etoiles == 0)
        {
            if (playTime == 10 || playTime == 30)
            {
                audioSource.PlayOneShot(hurryUpSound);
            }
        }
    }

    //méthode coroutine celle qui sert à attendre l'apparition des boutons pour avoir la nouvelle cible
    public IEnumerator waitPopulationToGetNewTarget()
    {
        // Gives spawning a second to fill the board; getNewTarget schedules this again if the
        // board is still empty.
        yield return new WaitForSeconds(1f);
        getNewTarget();
    }

}
