/*
 * Everything is created inside one Engine.Load call, so no script wakes until every reference
 * below has been assigned. Small helpers create, parent, place and tag objects. BuildObjects makes
 * the camera, one object holding the main controllers, one CanvasGroup screen per menu under a
 * plain Canvas parent, the sounds, the rider and the road chunks, and hands each script the
 * objects it reads. BuildLevels runs last because it fills fields on the GameController,
 * LevelManager and LevelAnimation made before it. Objects come in dependency order: the shops
 * follow the Stats screen they are linked to, and Sharing follows the menu's screenshot image.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Builds the game's scene in code, as the scene file would: the objects that the scripts find by
/// name or tag, and every inspector field that they read. All art is blank.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Engine.Load runs BuildObjects with waking held back, then sends Awake and OnEnable to
        // the scripts of every object active at that point; scripts under objects left inactive
        // wake only when something activates them later.
        Engine.Load(BuildObjects);
    }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
    {
        // GameObject's constructor registers the object with Engine, so every object made here can
        // be found by name or tag searches while it is active.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        // Set after parenting, so x and y are relative to the parent: a gem made with x 40 under a
        // Gems object sits 40 to its right.
        go.transform.localPosition = new Vector3(x, y, 0);
        // A null tag keeps the engine's default tag, Untagged.
        if (tag != null) go.tag = tag;
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        // Every component made this way sits alone on a new object of the given name under parent;
        // passing null makes it a root object.
        return Make(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static GameObject Hidden(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        // Switched off while Engine.Load is still building, so no script is awake to get
        // OnDisable; the wake pass at the end of Load skips this object and all its children until
        // something calls SetActive(true).
        go.SetActive(false);
        return go;
    }

    /// <summary>A level piece with a collider; a trigger when asked.</summary>
    static GameObject Piece(string name, Transform parent, float x, float y = 0, bool trigger = false, string tag = null)
    {
        GameObject go = Make(name, parent, x, y, tag);
        go.AddComponent<SpriteRenderer>();
        // The trigger flag picks the message the engine sends on contact: OnTrigger…2D when either
        // side is a trigger, otherwise OnCollision…2D.
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return go;
    }

    static GameObject Road(string name, Transform parent, float x, float y = -1)
    {
        // Roads sit one unit below their parent's origin unless y is given, and they always carry
        // the Road tag.
        return Piece(name, parent, x, y, false, "Road");
    }

    static CanvasGroup Screen(string name, Transform canvas)
    {
        // Each screen is a CanvasGroup on its own child of the canvas, and CanvasManager is handed
        // these groups rather than the objects.
        return Add<CanvasGroup>(name, canvas);
    }

    static void BuildObjects()
    {
        // Camera, controllers and services
        GameObject cameraObject = Make("Main Camera", null, 0, 0, "MainCamera");
        cameraObject.transform.position = new Vector3(0, 0, -10);
        cameraObject.AddComponent<Camera>().orthographicSize = 4;
        // Both sizes are 4, so CameraBehavior's initial value matches the size the camera actually
        // starts with.
        cameraObject.AddComponent<CameraBehavior>().initialOrthoSize = 4;

        GameObject controller = Make("GameController");
        // All five controllers share the GameController object, so GetComponent from any one of
        // them finds the others; GameController still gets CM and FFC as fields.
        GameController GC = controller.AddComponent<GameController>();
        TextManager TM = controller.AddComponent<TextManager>();
        PlayerPrefsManager PPM = controller.AddComponent<PlayerPrefsManager>();
        FunnyFactsController FFC = controller.AddComponent<FunnyFactsController>();
        CanvasManager CM = controller.AddComponent<CanvasManager>();
        GC.CM = CM;
        GC.FFC = FFC;
        GC.BikeFraction = new PhysicsMaterial2D();

        Add<UIHandler>("UIHandler", null);
        Add<GoogleMobileAdsDemoScript>("Ads", null);
        Add<GeneralSharing>("GeneralSharing", null);
        Add<AdManager>("AdManager", null).gameoverToShowAd = 3;

        // Only a Transform: no Canvas component is added, and the object just parents the screens.
        Transform canvas = Make("Canvas").transform;

        // Menu
        CM.MENU_CG = Screen("Menu", canvas);
        Transform menu = CM.MENU_CG.transform;
        TM.T_Score_Menu = Label("Score", menu);
        TM.T_Best_Menu = Label("Best", menu);
        TM.T_Gems_Menu = Label("Gems", menu);
        FFC.T_Funny_Fact = Label("FunnyFact", menu);
        // Starts hidden; the same object is handed to Sharing.ScreenShot further down.
        GameObject screenShot = Hidden("ScreenShot", menu);
        screenShot.AddComponent<Image>();
        BoundTooltipItem tooltip = Add<BoundTooltipItem>("Tooltip", menu);
        // The tooltip's text is a child of the tooltip object, and no script field points to it.
        Label("TooltipText", tooltip.transform);

        // Game
        CM.GAME_CG = Screen("Game", canvas);
        Transform game = CM.GAME_CG.transform;
        TM.T_Score_Game = Label("Score", game);
        TM.T_Gems_Game = Label("Gems", game);
        // TimeManager lives on the controller object but writes to labels on the Game screen; the
        // minutes label starts hidden, and the three labels start as 00:, 00 and :00.
        TimeManager timeManager = controller.AddComponent<TimeManager>();
        timeManager.mintimes = Label("Minutes", game, "00:");
        timeManager.mintimes.gameObject.SetActive(false);
        timeManager.Timer = Label("Seconds", game, "00");
        timeManager.timesec = Label("Hundredths", game, ":00");

        // Level goal shown in the game screen, written by LevelManager.ChooseLevel
        LevelManager levelManager = Add<LevelManager>("LevelManager", null);
        levelManager.Star = Hidden("GoalStar", game);
        // GoalStars is a child of the hidden GoalStar, so it shows only once the star is
        // activated.
        levelManager.LevelToReach = Label("GoalStars", levelManager.Star.transform);
        levelManager.UserNeedToFinishTime = Label("GoalTime", game);
        levelManager.UserNeedToFinishTime.gameObject.SetActive(false);
        levelManager.BestScore = Label("BestTime", game);
        levelManager.BestScore.gameObject.SetActive(false);

        CM.PAUSE_CG = Screen("Pause", canvas);

        // Settings
        CM.SETTINGS_CG = Screen("Settings", canvas);
        Transform settings = CM.SETTINGS_CG.transform;
        SettingScreen settingScreen = settings.gameObject.AddComponent<SettingScreen>();
        // Select keeps the array order, so Sound is PopUps[0] and Rated is PopUps[3]; ToArray
        // forces every Hidden call to run now, while the scene is still loading.
        settingScreen.PopUps = new[] { "Sound", "MoreGames", "RateUs", "Rated" }.Select(n => Hidden(n, settings)).ToArray();
        settingScreen.PopUps1 = new[] { "About", "Help" }.Select(n => Hidden(n, settings)).ToArray();
        Slider soundSlider = Add<Slider>("SoundSlider", settings);
        Slider musicSlider = Add<Slider>("MusicSlider", settings);
        GameObject pages = Make("Pages", settings);
        // Page0 stays visible, and Page1 and Page2 start hidden under the object that carries
        // MyScript.
        pages.AddComponent<MyScript>();
        Make("Page0", pages.transform);
        Hidden("Page1", pages.transform);
        Hidden("Page2", pages.transform);
        Accordion accordion = Add<Accordion>("Accordion", settings);
        accordion.transition = Accordion.Transition.Tween;

        // Stats
        CM.STATS_CG = Screen("Stats", canvas);
        Transform stats = CM.STATS_CG.transform;
        // StatsManager goes on the Stats screen object itself and gets PlayerPrefsManager as a
        // field, besides the static instance.
        StatsManager SM = stats.gameObject.AddComponent<StatsManager>();
        SM.PPM = PPM;
        SM.T_Gems_Stats = Label("Gems", stats);
        SM.T_unlockedBikes = Label("UnlockedBikes", stats);
        SM.T_unlockedThemes = Label("UnlockedThemes", stats);
        SM.T_racesPlayed = Label("RacesPlayed", stats);
        SM.T_totalScore = Label("TotalScore", stats);
        SM.T_averageScore = Label("AverageScore", stats);
        SM.T_totalGems = Label("TotalGems", stats);
        SM.T_totalFlips = Label("TotalFlips", stats);
        SM.BikeFill = Add<Image>("BikeFill", stats);
        SM.ThemeFill = Add<Image>("ThemeFill", stats);

        // Levels: ten cards on a sliding panel
        CM.LEVELS_CG = Screen("Levels", canvas);
        Transform levels = CM.LEVELS_CG.transform;
        LevelPanel levelPanel = Add<LevelPanel>("LevelPanel", levels);
        // The one RectTransform is shared by LevelPanel and GameController, so both act on the
        // same panel, which starts at x -1003.
        RectTransform panelRect = levelPanel.gameObject.AddComponent<RectTransform>();
        panelRect.anchoredPosition = new Vector2(-1003, 0);
        levelPanel.PanelParent = levelPanel.gameObject;
        levelPanel.rectTransform = panelRect;
        GC.rectTransform = panelRect;
        GC.Leveltxt = new Text[10];
        GC.activestar = new GameController.star[10];
        for (int i = 0; i < 10; i++)
        {
            // Each card sits 100 units right of the previous one: LevelCard1 at x 0, LevelCard10
            // at x 900.
            Transform card = Make("LevelCard" + (i + 1), levelPanel.transform, i * 100).transform;
            GC.Leveltxt[i] = Label("Time", card);
            // Leveltxt[i] and activestar[i] both belong to card i+1, and each card has exactly
            // three star objects.
            GC.activestar[i].Stars = new[] { Make("Star1", card), Make("Star2", card), Make("Star3", card) };
        }
        LevelMovement levelMovement = Add<LevelMovement>("LevelMovement", levels);
        levelMovement.ParentObject = Make("LevelRow");

        CM.LEVELS_CLEARCG = Screen("LevelClear", canvas);
        Label("Title", CM.LEVELS_CLEARCG.transform, "Level Clear");

        // Tutorial
        CM.TUTORIAL_CG = Screen("Tutorial", canvas);
        TutorialManager tutorial = CM.TUTORIAL_CG.gameObject.AddComponent<TutorialManager>();
        tutorial.T_Tuto = Label("Hint", tutorial.transform);
        tutorial.BlackScreen = Add<Image>("BlackScreen", tutorial.transform);

        // Shop: bikes and road themes
        CM.SHOP_CG = Screen("Shop", canvas);
        Transform shop = CM.SHOP_CG.transform;
        TM.T_Gems_Shop = Label("Gems", shop);
        TabManager tabs = shop.gameObject.AddComponent<TabManager>();
        // Both purchase screens and all four arrows start active; nothing here hides either tab.
        tabs.Bike_Purchase_Screen = Make("BikePurchaseScreen", shop);
        tabs.Theme_Purchase_Screen = Make("ThemePurchaseScreen", shop);
        tabs.Next1 = Make("NextBike", shop);
        tabs.Prev1 = Make("PrevBike", shop);
        tabs.Next2 = Make("NextTheme", shop);
        tabs.Prev2 = Make("PrevTheme", shop);

        Transform bikeScreen = tabs.Bike_Purchase_Screen.transform;
        BikesShopManager bikeShop = Add<BikesShopManager>("Bikes", bikeScreen);
        // Fourteen bikes, Bike0 to Bike13, each with its parts in the same child order: Frame,
        // Picture, Name, Price, Lock.
        for (int i = 0; i < 14; i++)
        {
            Transform bike = Make("Bike" + i, bikeShop.transform).transform;
            Make("Frame", bike);
            Image picture = Add<Image>("Picture", bike);
            // The sprite has no image; only its name, bike0 to bike13, tells the bikes apart.
            picture.sprite = new Sprite { name = "bike" + i };
            picture.gameObject.AddComponent<Button>();
            Make("Name", bike);
            Make("Price", bike);
            // The lock shows on every bike but Bike0, matching a fresh save in which nothing is
            // bought and the current bike index is 0.
            Make("Lock", bike).SetActive(i != 0);
        }
        bikeShop.PPM = PPM;
        bikeShop.SM = SM;
        bikeShop.bikePrice = 500;
        bikeShop.NewBikePanel = Screen("NewBikePanel", bikeScreen);
        bikeShop.NewBikeImage = Add<Image>("NewBikeImage", bikeShop.NewBikePanel.transform);
        bikeShop.NewBikePanel1 = Screen("NewBikePanel1", bikeScreen);
        // The second new-bike panel exists from the start but is fully transparent.
        bikeShop.NewBikePanel1.alpha = 0;
        bikeShop.BonusButton = Hidden("BonusButton", bikeScreen);
        bikeShop.RewardBike = Add<Image>("RewardBike", bikeShop.BonusButton.transform);
        bikeShop.selected = Hidden("Selected", bikeScreen);
        bikeShop.taptoselect = Make("TapToSelect", bikeScreen);
        bikeShop.tapParent = Hidden("BuyBike", bikeScreen);
        // Under the hidden BuyBike object, the tap prompt is on and the not-enough-gems notice is
        // off, so showing BuyBike shows the prompt first.
        bikeShop.tapNoti = Label("TapNoti", bikeShop.tapParent.transform, "Tap to buy").gameObject;
        bikeShop.CoinsNoti = Label("CoinsNoti", bikeShop.tapParent.transform, "Not enough gems").gameObject;
        bikeShop.CoinsNoti.SetActive(false);

        Transform themeScreen = tabs.Theme_Purchase_Screen.transform;
        ThemesShopManager themeShop = Add<ThemesShopManager>("Themes", themeScreen);
        Color[] swatches = { new Color(0.3f, 0.3f, 0.3f), new Color(0.8f, 0.2f, 0.2f), new Color(0.2f, 0.6f, 0.2f), new Color(0.2f, 0.3f, 0.8f),
            new Color(0.9f, 0.7f, 0.1f), new Color(0.6f, 0.2f, 0.7f), new Color(0.1f, 0.7f, 0.7f), new Color(0.9f, 0.5f, 0.1f) };
        for (int i = 0; i < 8; i++)
        {
            Image theme = Add<Image>("Theme" + i, themeShop.transform);
            theme.gameObject.AddComponent<Button>();
            Color swatch = swatches[i];
            // Color is a value type, so this edits a copy and the array keeps its colors; only
            // theme 0 gets a solid swatch, and Theme3, for example, gets (0.2, 0.3, 0.8, 0.5).
            swatch.a = i == 0 ? 1f : 0.5f;
            Add<Image>("Swatch", theme.transform).color = swatch;
            Make("Lock", theme.transform).SetActive(i != 0);
        }
        themeShop.PPM = PPM;
        themeShop.SM = SM;
        themeShop.themePrice = 300;
        themeShop.NewThemePanel = Screen("NewThemePanel", themeScreen);
        themeShop.NewRoadImage = Add<Image>("NewRoadImage", themeShop.NewThemePanel.transform);
        themeShop.TapToSelect = Make("TapToSelectTheme", themeScreen);
        themeShop.tapParent = Hidden("BuyTheme", themeScreen);
        themeShop.tapNoti = Label("TapNoti", themeShop.tapParent.transform, "Tap to buy").gameObject;
        themeShop.CoinsNoti = Label("CoinsNoti", themeShop.tapParent.transform, "Not enough gems").gameObject;
        themeShop.CoinsNoti.SetActive(false);
        // These links come last because they need both shops made: LevelManager gets the themes'
        // object, and StatsManager gets both shop transforms.
        levelManager.ThemeParent = themeShop.gameObject;
        SM.BikesTransform = bikeShop.transform;
        SM.ThemesTransform = themeShop.transform;

        // Sounds
        GameObject sounds = Make("SoundsManager", null, 0, 0, "SoundsManager");
        SoundsManager SNM = sounds.AddComponent<SoundsManager>();
        SNM.Gem = Add<AudioSource>("GemSound", sounds.transform);
        SNM.Throttle = Add<AudioSource>("ThrottleSound", sounds.transform);
        SNM.Brake = Add<AudioSource>("BrakeSound", sounds.transform);
        SNM.Explode = Add<AudioSource>("ExplodeSound", sounds.transform);
        SNM.Button = Add<AudioSource>("ButtonSound", sounds.transform);
        SNM.Unlock = Add<AudioSource>("UnlockSound", sounds.transform);
        SNM.Flip = Add<AudioSource>("FlipSound", sounds.transform);
        SNM.BackToMenu = Add<AudioSource>("BackToMenuSound", sounds.transform);
        SNM.MusicSource = Add<AudioSource>("Music", sounds.transform);
        SNM.SoundSlider = soundSlider;
        SNM.MusicSlider = musicSlider;
        // The slider's new value v is dropped: SetSound and SetMusic are called with no argument,
        // and the SoundsManager already holds both sliders.
        soundSlider.onValueChanged.AddListener(v => SNM.SetSound());
        musicSlider.onValueChanged.AddListener(v => SNM.SetMusic());

        // The rider: body, sprite and two wheels
        GameObject player = Make("Player", null, 0, 0, "Player");
        // The body and its box collider sit on the Player object itself; the engine moves it by
        // its velocity each fixed step, but only while its body type is Dynamic.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        PlayerController PC = player.AddComponent<PlayerController>();
        PC.Motote_Max_Speed = 6000; // the inspector's value: the first level's top speed, for the tutorial
        LevelAnimation levelAnimation = player.AddComponent<LevelAnimation>();
        levelAnimation.animator = player.AddComponent<Animator>();
        SpriteRenderer playerSprite = Add<SpriteRenderer>("PlayerS", player.transform);
        // Each wheel is a separate child with its own BoxCollider2D and GroundDetection, so
        // contacts are reported for each wheel on its own.
        Add<BoxCollider2D>("WheelBack", player.transform).gameObject.AddComponent<GroundDetection>();
        Add<BoxCollider2D>("WheelFront", player.transform).gameObject.AddComponent<GroundDetection>();
        GC.Player = player;
        // The four start points differ only in height: y 0 for the default, and 1, 2 and -1 for
        // the levels named in their fields.
        GC.PlayerInitialPos = Make("PlayerInitialPos", null, 0, 0).transform;
        GC.PlayerInitialPos_for3Level = Make("PlayerInitialPos_for3Level", null, 0, 1).transform;
        GC.PlayerInitialPos_for6Level = Make("PlayerInitialPos_for6Level", null, 0, 2).transform;
        GC.PlayerInitialPos_for7Level = Make("PlayerInitialPos_for7Level", null, 0, -1).transform;
        bikeShop.PlayerSprite = playerSprite;

        GameObject dieParticles = Make("Die Particle Systems");
        PC.PSM = dieParticles.AddComponent<ParticleSystemManager>();
        for (int i = 0; i < 3; i++) Add<ParticleSystem>("Explosion" + i, dieParticles.transform);

        // Endless road: the start piece under the ChunkManager and two pieces to copy
        ChunkManager chunks = Add<ChunkManager>("ChunkManager", null);
        chunks.Player = player;
        chunks.initialChunksAmount = 2;
        // Prefabs is parked 100 units below the origin, so the two copy sources sit well under the
        // level roads at y -1.
        Transform prefabs = Make("Prefabs", null, 0, -100).transform;
        // StartChunk is Chunks[0] with size 20; Chunk1 and Chunk2 follow with sizes 30 and 40.
        chunks.Chunks = new[] { Chunk("StartChunk", chunks.transform, 20), Chunk("Chunk1", prefabs, 30), Chunk("Chunk2", prefabs, 40) };

        // Sharing: one picture a level
        Sharing sharing = Add<Sharing>("Sharing", null);
        sharing.ScreenShot = screenShot;
        // Range(1, 10) yields 1 to 10, so texture[0] is Level1 and texture[9] is Level10, each
        // 1080 by 1920.
        sharing.texture = Enumerable.Range(1, 10).Select(n => new Texture2D(1080, 1920) { name = "Level" + n }).ToArray();

        // Levels come last because they fill fields on GC, levelManager and levelAnimation, all
        // made above.
        BuildLevels(GC, levelManager, levelAnimation);
    }

    static GameObject Chunk(string name, Transform parent, float size)
    {
        GameObject chunk = Make(name, parent);
        // The size goes on the chunk's ChunkCaracs, and each chunk gets one road, named like
        // Chunk1Road, at local x 0 and y -1.
        chunk.AddComponent<ChunkCaracs>().size = size;
        Road(name + "Road", chunk.transform, 0);
        return chunk;
    }

    /// <summary>
    /// Ten levels, each with a road, "Gems{n}" with two gems, an enemy, a finish and a breck, plus
    /// the named pieces that LevelAnimation, GameController and the level scripts look for.
    /// </summary>
    static void BuildLevels(GameController GC, LevelManager levelManager, LevelAnimation levelAnimation)
    {
        // Both arrays have ten slots, filled in the loop below at index n - 1, so Level1 is index
        // 0.
        levelManager.Levels = new GameObject[10];
        GC.brecks = new GameObject[10];
        for (int n = 1; n <= 10; n++)
        {
            GameObject level = Make("Level" + n);
            levelManager.Levels[n - 1] = level;
            Transform t = level.transform;
            // Every level gets one road, named like Level4Road, one unit below the level origin.
            Road("Level" + n + "Road", t, 0);
            Transform gems = Make("Gems" + n, t).transform;
            for (int g = 1; g <= 2; g++)
            {
                // Two gems per level at x 20 and 40 inside Gems{n}, named like Gem3_2 for the
                // second gem of level 3; each has a trigger PolygonCollider2D and its own Sparkle.
                GameObject gem = Make("Gem" + n + "_" + g, gems, 20 * g);
                gem.AddComponent<SpriteRenderer>();
                gem.AddComponent<PolygonCollider2D>().isTrigger = true;
                gem.AddComponent<GemBehavior>();
                Add<ParticleSystem>("Sparkle", gem.transform);
            }
            // Enemy{n} at x 80 is solid and tagged Enemy, while Finish{n} at x 150 is a trigger
            // tagged Finish.
            Piece("Enemy" + n, t, 80, 0, false, "Enemy");
            Piece("Finish" + n, t, 150, 0, true, "Finish");
            // Breck{n} is a solid, untagged piece at x 2 near each level's start, kept in
            // GC.brecks at index n - 1.
            GC.brecks[n - 1] = Piece("Breck" + n, t, 2);
        }
        // L[k] is the transform of Level k+1, and the per-level pieces below hang under those.
        Transform[] L = levelManager.Levels.Select(l => l.transform).ToArray();

        Piece("Track1", L[0], 30, 0, true);
        // The two lifts are the only pieces given layers: 9 here, and 10 for Level2Lift.
        Piece("Level1Lift", L[0], 40).layer = 9;
        // Each carrier is a plain object with no collider, placed at the same x as the lift or
        // track it goes with.
        levelAnimation.PlayerParent = Make("Level1Carrier", L[0], 40);

        Piece("Level2Lift", L[1], 30).layer = 10;
        levelAnimation.PlayerParentLevel2Anim1 = Make("Level2Carrier", L[1], 30);
        Piece("Track2", L[1], 40, 0, true);
        Piece("Track3", L[1], 60);
        Piece("Level2Jump", L[1], 50, 0, true, "Level2Anim2");

        Piece("Track4", L[2], 30, 0, true);
        levelAnimation.PlayerParentLevel3Anim1 = Make("Level3Carrier", L[2], 30);
        Piece("Level3Road5", L[2], 35);
        Piece("Level3Road13", L[2], 45);
        Piece("Level3Road16", L[2], 60);

        Piece("Level4Gate", L[3], 30).AddComponent<RotateME>();

        Piece("Track6", L[4], 30, 0, true);
        Piece("Track7", L[4], 40, 0, true);
        GC.RotatedObject = new[] { Piece("Level5Rotator1", L[4], 50), Piece("Level5Rotator2", L[4], 60), Piece("Level5Rotator3", L[4], 70) };

        Piece("Level6anim1", L[5], 30);
        Piece("Level6Exit", L[5], 45, 0, true);
        GameObject line = Piece("Level6Line", L[5], 60);
        // The Animator is added to the same line object and handed to its Scene6_LineUpDown.
        line.AddComponent<Scene6_LineUpDown>().anim = line.AddComponent<Animator>();
        Piece("Level6Wheel", L[5], 70).AddComponent<Rotate_sixLevel>().value = 2;

        float[] lineHeights = { -1.218f, -0.218f, 0.782f, 1.782f };
        // Level7Road2 to Level7Road5 are triggers 10 apart in x and 1 apart in height; for
        // example, i = 2 gives Level7Road4 at x 50, y 0.782.
        GC.Level7Lines = Enumerable.Range(0, 4).Select(i => Piece("Level7Road" + (i + 2), L[6], 30 + 10 * i, lineHeights[i], true)).ToArray();

        Piece("Track1Level8", L[7], 30, 0, true);
        levelAnimation.Bridge1Level8 = Piece("Bridge1Level8", L[7], 35);
        // Tilted 13 degrees about z; because Level8 itself is unrotated, the local angle is also
        // 13.
        levelAnimation.Bridge1Level8.transform.eulerAngles = new Vector3(0, 0, 13);
        // Level8Road2 to Level8Road9 are triggers running from x 50 to x 120.
        for (int i = 2; i <= 9; i++) Piece("Level8Road" + i, L[7], 30 + 10 * i, 0, true);

        GC.Level9Circle = Enumerable.Range(1, 4).Select(i => Piece("Level9Circle" + i, L[8], 20 + 15 * i, 0, true)).ToArray();
        // All four circles share one tilt; the engine stores -13.97 and reads it back wrapped to
        // 346.03.
        foreach (GameObject circle in GC.Level9Circle) circle.transform.eulerAngles = new Vector3(0, 0, -13.97f);
        // Level9Anim sits on the Level9 object, which is switched off at the end, so it wakes only
        // when level 9 is activated.
        Level9Anim level9 = L[8].gameObject.AddComponent<Level9Anim>();
        level9.Circlenimy = Piece("Level9CircleEnemy", L[8], 5.5f, 1, false, "Enemy");
        level9.Enimy3 = Piece("Level9Enemy3", L[8], 45, -2.43f, false, "Enemy");
        level9.Enimy4 = Piece("Level9Enemy4", L[8], 50, -0.77f, false, "Enemy");
        level9.Enimy5 = Piece("Level9Enemy5", L[8], 39.26f, 1, false, "Enemy");
        level9.Enimy6 = Piece("Level9Enemy6", L[8], 55, 1.3f, false, "Enemy");
        level9.Enimy7 = Piece("Level9Enemy7", L[8], 41.26f, -1, false, "Enemy");
        // Level9Spinner is tagged Enemy and carries its own RotateEnimy; no script field points to
        // it.
        Piece("Level9Spinner", L[8], 65, 0, false, "Enemy").AddComponent<RotateEnimy>();

        levelManager.LinesLeve10 = Enumerable.Range(1, 6).Select(i => Piece("Level10Line" + i, L[9], 20 + 5 * i, 1)).ToArray();
        // Range(23, 6) gives 23 to 28, so Level10Road23 is at x 60 and Level10Road28 at x 85, all
        // of them triggers.
        GameObject[] fallingRoads = Enumerable.Range(23, 6).Select(i => Piece("Level10Road" + i, L[9], 60 + 5 * (i - 23), 0, true)).ToArray();
        foreach (GameObject piece in levelManager.LinesLeve10.Concat(fallingRoads))
            piece.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        Level10Animation level10 = L[9].gameObject.AddComponent<Level10Animation>();
        level10.enimy1 = Piece("Level10Enemy1", L[9], 90, 0, false, "Enemy");
        level10.enimy2 = Piece("Level10Enemy2", L[9], 100, 0, false, "Enemy");
        level10.enimy3 = Piece("Level10Enemy3", L[9], 110, 0, false, "Enemy");

        // The first level is on at start, the rest wait for ChooseLevel.
        for (int i = 1; i < 10; i++) levelManager.Levels[i].SetActive(false);
    }
}
