// The host's part: lays out in code the scenes that play goes through, as Unity would load them from
// the scene files, with every field the scripts use set and the buttons wired as the scenes wire
// them. Art is blank placeholders.
using System;
using Ricimi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These are the build indices the sceneLoaded handler compares. Program loads Map or King, and
    /// the popup's play button loads Level.
    /// </summary>
    public const int Map = 1, Level = 2, King = 3;

    /// <summary>Makes the objects kept across scenes and lays each scene out as it loads.</summary>
    public static void Boot()
    {
        // These two objects are made before any scene is loaded, outside every scene layout.
        // PlayPopupOpener.OpenPopup reaches VariableManager.instance, so the manager must exist
        // before a popup opens.
        new GameObject("VariableManager").AddComponent<VariableManager>();
        new GameObject("scoreTarget").AddComponent<scoreTarget>();
        // The handler runs on every load after Boot. A build index other than 1, 2 or 3 lays
        // nothing out.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == Map) LayMap();
            else if (scene.buildIndex == Level || scene.buildIndex == King) LayLevel(scene.buildIndex == King);
        };
    }

    /// <summary>
    /// SetParent with false keeps the default local position rather than a world one, and a null
    /// parent makes a root object. A false active flag means components added afterwards do not
    /// wake until the object, or an ancestor, is activated.
    /// </summary>
    public static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Every sound is a fresh clip whose only set value is a length of 0.5 s.
    /// </summary>
    public static AudioClip Clip() => new AudioClip { length = 0.5f };

    /// <summary>A player's click: it reaches a button only while the button is interactable.</summary>
    public static void Click(GameObject g)
    {
        // An object may carry a Button, an AnimatedButton, both or neither. Each path checks its
        // own interactable flag, and an object with neither ignores the click.
        Button b = g.GetComponent<Button>();
        if (b != null && b.interactable) b.onClick.Invoke();
        g.GetComponent<AnimatedButton>()?.Click();
    }

    // Build index 1: 100 level buttons in a scroll view, and the play popup.
    private static void LayMap()
    {
        // The root starts inactive, so no script on the map wakes before the last line of this
        // method, by which time every field is wired. Prefabs stays inactive under it, so its
        // templates never run; only copies made from them do.
        GameObject root = Make("LevelMap", null, false);
        Transform prefabs = Make("Prefabs", root.transform, false).transform;
        GameObject popup = PlayPopup(prefabs);
        // The level text and star row are templates handed to levelMapInit below. The star row
        // holds three Star images under Row.
        GameObject levelText = Label("LevelText", prefabs).gameObject;
        GameObject stars = Make("Stars", prefabs);
        Make("Back", stars.transform);
        Make("Frame", stars.transform);
        Transform row = Make("Row", stars.transform).transform;
        for (int i = 0; i < 3; i++) Make("Star", row).AddComponent<Image>();

        GameObject scroll = Make("Scroll", root.transform);
        scroll.AddComponent<ScrollRect>();
        GameObject levels = Make("Levels", Make("Content", Make("Viewport", scroll.transform).transform).transform);
        // Player.OpenLevel takes the Level-tagged button at index level − 1. That index must
        // therefore match this loop: level 1 is the first button made and level 100 the last.
        for (int i = 1; i <= 100; i++)
        {
            GameObject button = Make("Button", Make("Level " + i, levels.transform).transform);
            button.tag = "Level";
            button.AddComponent<AnimatedButton>();
            // All 100 buttons share the one popup template made above.
            button.AddComponent<PlayPopupOpener>().popupPrefab = popup;
            Make("Shadow", button.transform);
            Make("Background", button.transform).AddComponent<Image>();
        }
        levelMapInit map = levels.AddComponent<levelMapInit>();
        map.levelText = levelText;
        map.starsPrefab = stars;
        map.blueButton = new Sprite { name = "blue" };
        map.pinkButton = new Sprite { name = "pink" };
        map.yellowStar = new Sprite { name = "yellow" };
        root.SetActive(true);
    }

    // The popup that starts a level: score target, booster choice, play and close buttons.
    private static GameObject PlayPopup(Transform prefabs)
    {
        // The popup is built under the inactive Prefabs, so it is only a template. OpenPopup
        // instantiates an active copy of it, and the copy's Button listeners are remapped to the
        // copy's own components.
        GameObject popup = Make("PlayPopup", prefabs);
        // SurvivalInfo starts hidden and is handed to scoreTargetInit.
        GameObject survivalInfo = Make("SurvivalInfo", popup.transform, false);
        Label("ScoreTarget", popup.transform).gameObject.AddComponent<scoreTargetInit>().SurvivalInfo = survivalInfo;
        // There is one booster per type, named by the string given to boosterPickUpManager. Its
        // badge, check box and mask are made here, with the check box and mask hidden.
        foreach (string type in new[] { "bomb", "time", "hint" })
        {
            GameObject booster = Make("Booster " + type, popup.transform);
            boosterPickUpManager pick = booster.AddComponent<boosterPickUpManager>();
            pick.boosterType = type;
            pick.AmounText = Label("Amount", Make("Badge", booster.transform).transform);
            pick.CheckBox = Make("Check", booster.transform, false);
            pick.mask = Make("Mask", booster.transform, false);
            // The press goes through an AnimatedButton, so Scenes.Click reaches it by its second
            // path.
            booster.AddComponent<AnimatedButton>().onClick.AddListener(pick.pressed);
        }
        GameObject play = Make("PlayButton", popup.transform);
        play.tag = "Play";
        // The listener loads build index 2 whether or not the game is in King mode. Its target is
        // not an engine object, so copying the popup leaves it as it is.
        play.AddComponent<Button>().onClick.AddListener(() => SceneManager.LoadScene(Level));
        GameObject close = Make("CloseButton", popup.transform);
        // Both listeners on the close button run in the order they are added: onClose first, then
        // close.
        close.AddComponent<AudioSource>().clip = Clip();
        Button closeClick = close.AddComponent<Button>();
        closeClick.onClick.AddListener(close.AddComponent<closeStartGamePopUp>().onClose);
        closeClick.onClick.AddListener(close.AddComponent<closeButton>().close);
        return popup;
    }

    // Build index 2, a level, or 3, King mode.
    private static void LayLevel(bool king)
    {
        // As on the map, the root stays inactive until every field is set, and its Prefabs child
        // stays inactive.
        GameObject root = Make(king ? "KingMode" : "Level", null, false);
        Transform prefabs = Make("Prefabs", root.transform, false).transform;
        GameObject gameBg = Make("GameBg", root.transform);
        GameObject gameCanvas = Make("GameCanvas", root.transform);

        GameObject managerObject = Make("GameManager", gameCanvas.transform);
        managerObject.AddComponent<AudioSource>();
        // King mode gets InfiniteModeManager. It is held through a GameManager variable, so the
        // same fields are set for both modes. Only a level gets levelSetup.
        GameManager gm = king ? managerObject.AddComponent<InfiniteModeManager>() : managerObject.AddComponent<GameManager>();
        if (!king) managerObject.AddComponent<levelSetup>();
        gm.targetNumberText = Label("Target", gameCanvas.transform);
        gm.pointsText = Label("Points", gameCanvas.transform);
        gm.clockText = Label("Clock", Make("ClockPanel", gameCanvas.transform).transform);
        // Both tutorial objects are made and then hidden at once.
        gm.TutorialHint = Label("TutorialHint", gameCanvas.transform).gameObject;
        gm.TutorialHint.SetActive(false);
        gm.TutorialText = Label("TutorialText", gameCanvas.transform, "Press tiles that add up to the target").gameObject;
        gm.TutorialText.SetActive(false);
        gm.scoreProgressBar = Make("Bar", Make("ScoreBar", gameCanvas.transform).transform);
        gm.scoreProgressBar.transform.localPosition = new Vector3(-507, 0, 0);
        ((RectTransform)gm.scoreProgressBar.transform).sizeDelta = new Vector2(25, 40);
        gm.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            gm.stars[i] = Make("Star " + (i + 1), gameCanvas.transform);
            gm.stars[i].AddComponent<Image>();
            // The stars sit at y 900 and x −100 + 180·i, which gives −100, 80 and 260.
            gm.stars[i].transform.localPosition = new Vector3(-100 + 180 * i, 900, 0);
        }
        gm.yellowStar = new Sprite { name = "yellow" };
        GameObject top = Make("TopLimit", gameCanvas.transform);
        // The top limit sits at y 1100 with a Collider2D and topLimitHdl. No physics runs, so this
        // collider raises nothing by itself.
        top.transform.localPosition = new Vector3(0, 1100, 0);
        top.AddComponent<Collider2D>();
        top.AddComponent<topLimitHdl>();
        gm.topLimitTransform = top.transform;
        gm.scoreSoundObject = Make("ScoreSound", gameCanvas.transform);
        gm.scoreSoundObject.AddComponent<AudioSource>();
        gm.plopSound = Clip(); gm.magical02 = Clip(); gm.levelUpSound = Clip(); gm.evilLaugh = Clip(); gm.areYouReady = Clip();
        gm.goooo = Clip(); gm.hurryUpSound = Clip(); gm.perfectSound = Clip(); gm.amazingSound = Clip(); gm.fantasticSoud = Clip();

        // A single tile template is kept under the inactive Prefabs.
        gm.button = Tile(prefabs);
        gm.blocSurvival = new GameObject[4];
        // There are four blocks of 7 to 10 rows with 8 tiles a row. The block with rows = 7 holds
        // 56 tiles and goes in blocSurvival[0], and rows = 10 goes in [3].
        for (int rows = 7; rows <= 10; rows++)
        {
            GameObject block = Make("Block " + rows, prefabs);
            for (int i = 0; i < 8 * rows; i++)
                Tile(block.transform).transform.localPosition = new Vector3(GameManager.button_locations[i % 8], -1300 + 220 * (i / 8), 0);
            gm.blocSurvival[rows - 7] = block;
        }
        // Each call adds the booster's own component and returns its method, so each Button
        // listener runs on the booster it belongs to.
        gm.bombBooster = Booster("Bomb", prefabs, g => g.AddComponent<bomb_bonus>().exploser_la_bombe);
        gm.timeBooster = Booster("Time", prefabs, g => g.AddComponent<time_bonus>().add_bonus_time);
        gm.hintBooster = Booster("Hint", prefabs, g => g.AddComponent<hintBonus>().give_player_hint);
        gm.bonusBooster = Booster("Bonus", prefabs, g => g.AddComponent<random_bonus>().make_random_bonus);
        gm.malusBooster = Booster("Malus", prefabs, g => g.AddComponent<random_malus>().make_random_malus);
        gm.shineParticles = Make("Shine", prefabs);
        gm.shineParticles.AddComponent<ParticleSystem>();
        gm.starParticles = Make("StarParticles", prefabs);
        gm.starParticles.AddComponent<ParticleSystem>();
        gm.explosionPrefabs = Make("Explosion", prefabs);
        gm.explosionPrefabs.AddComponent<Image>();
        // The explosion gets four blank sprites.
        gm.explosionPrefabs.AddComponent<bombExplosion>().explosionSprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        gm.scoreTextInfoMessage = Label("ScoreInfo", prefabs).gameObject;
        gm.evil = Make("Skull", prefabs);
        gm.evil.AddComponent<skullAnimation>();
        gm.malusTimeText = Label("MalusTime", prefabs, "-5").gameObject;
        gm.bonusTimeText = Label("BonusTime", prefabs, "+30").gameObject;

        // The pause popup and shade start hidden, while the pause button lives on the game canvas
        // and shows from the start.
        GameObject pausePopUp = Make("PausePopUp", root.transform, false);
        GameObject pauseShade = Make("PauseShade", root.transform, false);
        GameObject pauseButton = Make("PauseButton", gameCanvas.transform);
        GameObject resume = Make("Resume", pausePopUp.transform);

        MenuManager menu = Make("MenuManager", root.transform).AddComponent<MenuManager>();
        menu.gameCanvas = gameCanvas;
        menu.gameBgCanvas = gameBg;
        menu.winBgCanvas = Make("WinBg", root.transform, false);
        menu.winCanvas = Make("WinCanvas", root.transform, false);
        menu.loseBgCanvas = Make("LoseBg", root.transform, false);
        menu.loseCanvas = Make("LoseCanvas", root.transform, false);
        // sceneObjects holds only the pause shade.
        menu.sceneObjects = new[] { pauseShade };
        menu.pausePopUp = pausePopUp;
        menu.pauseButton = pauseButton;
        menu.GameManagerObject = managerObject;
        menu.gameUI = gameCanvas;
        // Pause and resume use plain Buttons, so Scenes.Click reaches them by its first path.
        pauseButton.AddComponent<Button>().onClick.AddListener(menu.DoPause);
        resume.AddComponent<Button>().onClick.AddListener(menu.UnPause);

        winSoundMAnager winSound = menu.winCanvas.AddComponent<winSoundMAnager>();
        winSound.winSounds = new[] { Clip(), Clip() };
        winSound.highScoreSound = Clip();
        menu.winCanvas.AddComponent<AudioSource>();
        loseSoundManager loseSound = menu.loseCanvas.AddComponent<loseSoundManager>();
        loseSound.evilLaugh = Clip();
        loseSound.ohhhNooo = Clip();
        loseSound.gameOverSounds = new[] { Clip(), Clip(), Clip() };
        menu.loseCanvas.AddComponent<AudioSource>();
        // In King mode both end screens get a gameOverManager with score and best-score labels.
        // Program reads whichever screen is active. Only the win screen gets the
        // intBestScoreAmount label.
        if (king)
        {
            foreach (GameObject canvas in new[] { menu.winCanvas, menu.loseCanvas })
            {
                gameOverManager over = canvas.AddComponent<gameOverManager>();
                over.score = Label("Score", canvas.transform);
                over.bestScore = Label("BestScore", canvas.transform);
            }
            Label("Best", menu.winCanvas.transform).gameObject.AddComponent<intBestScoreAmount>();
        }
        else
        {
            LevelEnd(menu.winCanvas, prefabs, root.transform, true);
            LevelEnd(menu.loseCanvas, prefabs, root.transform, false);
        }
        // Activating the root wakes every script laid out above, now that its fields are set.
        root.SetActive(true);
    }

    // A number tile: its label draws the number, and a click presses it.
    private static GameObject Tile(Transform parent)
    {
        // FindAnswer looks for this tag and parses the label's Text as a whole number. The label's
        // text therefore has to be one when an answer is sought.
        GameObject tile = Make("Tile", parent);
        tile.tag = "Number";
        tile.AddComponent<Image>();
        tile.AddComponent<Rigidbody2D>();
        tile.AddComponent<Collider2D>();
        Number_Manager number = tile.AddComponent<Number_Manager>();
        number.normalStateColors = new Color[10];
        // There are ten colours (i/10, 1 − i/10, 0.5); for example, i = 3 gives (0.3, 0.7, 0.5).
        for (int i = 0; i < 10; i++) number.normalStateColors[i] = new Color(i / 10f, 1 - i / 10f, 0.5f);
        // A click reaches the tile through its Button and calls Number_Manager.pressed.
        tile.AddComponent<Button>().onClick.AddListener(number.pressed);
        Label("Label", tile.transform).gameObject.AddComponent<randomNumberGeneration>();
        return tile;
    }

    private static GameObject Booster(string name, Transform parent, Func<GameObject, UnityEngine.Events.UnityAction> use)
    {
        GameObject booster = Make(name, parent);
        booster.tag = "Booster";
        booster.AddComponent<Image>();
        booster.AddComponent<Rigidbody2D>();
        // The handler is added to the booster's own Button, so Scenes.Click reaches it by the
        // first path.
        booster.AddComponent<Button>().onClick.AddListener(use(booster));
        return booster;
    }

    // The win or lose screen of a level; the win screen holds the next-level and spin buttons, and
    // the spin wheel they open.
    private static void LevelEnd(GameObject canvas, Transform prefabs, Transform root, bool win)
    {
        // Both end screens get gameOverManager2, a score panel, a title and three stars. Each star
        // has a shineStar, an Image and a hidden Glow.
        gameOverManager2 over = canvas.AddComponent<gameOverManager2>();
        GameObject scorePanel = Make("ScorePanel", canvas.transform);
        over.score = Label("Score", scorePanel.transform);
        over.Target = Label("Target", scorePanel.transform);
        over.unusedGos = new[] { scorePanel };
        // The title object is YouLoseText on both screens; only its text differs between win and
        // loss.
        over.YouLoseText = Label("Title", canvas.transform, win ? "You win" : "You lose").gameObject;
        over.stars = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject star = Make("Star " + (i + 1), canvas.transform);
            Sprite shining = new Sprite { name = "shining" };
            star.AddComponent<shineStar>().ShiningStar = shining;
            Make("Back", star.transform);
            Make("Image", star.transform).AddComponent<Image>();
            Make("Glow", star.transform, false);
            over.stars[i] = star;
        }
        // The lose screen ends here, without next-level or spin buttons.
        if (!win) return;
        Label("LevelText", canvas.transform).gameObject.AddComponent<InitLevelTextInWiningPopUp>();
        GameObject next = Make("NextLevel", canvas.transform);
        LoadNextLevel load = next.AddComponent<LoadNextLevel>();
        PlayPopupOpener opener = next.AddComponent<PlayPopupOpener>();
        // The next-level button gets its own popup template under the level's inactive Prefabs,
        // separate from the map's popup.
        opener.popupPrefab = PlayPopup(prefabs);
        AnimatedButton nextClick = next.AddComponent<AnimatedButton>();
        // setNextLevel is added first, so it runs before the popup opens.
        nextClick.onClick.AddListener(load.setNextLevel);
        nextClick.onClick.AddListener(opener.OpenPopup);
        over.nextLevelButton = next;

        // The wheel popup and the spin button start hidden. A click on the spin button shows the
        // wheel popup.
        GameObject wheelPopup = Make("SpinPopup", root, false);
        GameObject spin = Make("Spin", canvas.transform, false);
        spin.AddComponent<Button>().onClick.AddListener(() => wheelPopup.SetActive(true));
        spin.AddComponent<DestroySpinButtonBonus>().loadNextLevel = next;
        over.spinButton = spin;
        SpinWheel(wheelPopup.transform);
    }

    /// <summary>The spin wheel, its spin button and what it shows when it stops.</summary>
    public static SpinWheel SpinWheel(Transform parent)
    {
        // SpinWheel turns the transform of the object it sits on, which is Wheel. WheelImage,
        // handed to the handler, is a separate sibling under the same parent.
        GameObject wheelObject = Make("Wheel", parent);
        wheelObject.AddComponent<AudioSource>();
        SpinWheel wheel = wheelObject.AddComponent<SpinWheel>();
        spinWheelHandler handler = wheelObject.AddComponent<spinWheelHandler>();
        handler.wheel = Make("WheelImage", parent);
        handler.Items = Make("Items", parent);
        handler.Handle = Make("Handle", parent);
        handler.Shadow = Make("Shadow", parent);
        handler.CenterObject = Make("Center", parent);
        // The continue button starts hidden. The prizes container is hidden too, holding Particles
        // and eight prize slots.
        handler.continueButton = Make("Continue", parent, false);
        handler.Bonustext = Label("BonusText", parent, "Daily spin");
        Transform prizes = Make("Prizes", parent, false).transform;
        handler.Particles = Make("Particles", prizes);
        handler.itemsTable = new GameObject[8];
        for (int i = 0; i < 8; i++) handler.itemsTable[i] = Make("Prize " + i, prizes);
        GameObject spinButton = Make("SpinButton", parent);
        // The spin button is an AnimatedButton, so Scenes.Click reaches wheel.Spin by the second
        // path.
        spinButton.AddComponent<AnimatedButton>().onClick.AddListener(wheel.Spin);
        return wheel;
    }
}
