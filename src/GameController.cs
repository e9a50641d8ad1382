/*
 * Drives a bike game's screens and level runs. A static gameState decides which canvas
 * CanvasManager shows and what Update does each frame, while static SCORE, bestScore and GEMS are
 * shared with other scripts such as GemBehavior. Start loads the saved best score and gems, then
 * opens the menu or the tutorial. Replaying or advancing a level calls ResetCurrentValue, which
 * restores that level's props, gems, friction and speed, and then SetGame, which places the player
 * and runs time at 1.3. levelValues fills the level list from per-level PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts, such as GroundDetection, can check the current screen without a
    /// reference; every Set method below writes it before touching the canvases.
    /// </summary>
    public static GameState gameState;

    [Header("Controllers / Managers")]
    public CanvasManager CM;
    public FunnyFactsController FFC;
    /// <summary>
    /// TM and PPM are fetched from this same GameObject in Start, so both components must sit
    /// beside this one.
    /// </summary>
    TextManager TM;
    PlayerPrefsManager PPM;

    [Header("Player Values")]
    public Transform PlayerInitialPos;
    [Header("Player Values")]
    public Transform PlayerInitialPos_for6Level;
    [Header("Player Values")]
    public Transform PlayerInitialPos_for3Level;
    [Header("Player Values")]
    public Transform PlayerInitialPos_for7Level;
    public GameObject Player;

    [Header("Score Management")]
    public static int SCORE;
    public static int bestScore;
    public static int GEMS;
    /// <summary>
    /// Last GEMS value written to storage. Update compares against it so gems are saved once per
    /// change, not every frame; because it starts at 0, the first GAME frame saves any nonzero
    /// loaded count.
    /// </summary>
    int previousGEMS;
    /// <summary>
    /// Needs four entries; ResetCurrentValue moves them back to fixed heights for Level7.
    /// </summary>
    public GameObject[] Level7Lines;
    public enum GameState
    {
        MENU,        // Level 0
        SHOP,        // Level 1
        GAME,        // Level 2
        SETTINGS,    // Level 3
        PAUSE ,       // Level 4
        STATS,       //Level 5
        DEAD,  // Level 6
        TUTORIAL ,// Level 7
        LEVELCLEAR// Level 8
    }
    /// <summary>
    /// Set in Start; other scripts reach this controller through it.
    /// </summary>
    public static GameController instance;
    /// <summary>
    /// Scratch value that levelValues reuses for each level's saved time.
    /// </summary>
    private float LevelCompletedTime;
    /// <summary>
    /// Leveltxt and activestar are indexed by level-list slot 0 to 9, matching the key numbers read
    /// in levelValues; each activestar entry needs at least three Stars.
    /// </summary>
    public UnityEngine.UI.Text[] Leveltxt;
    
    [System.Serializable]
    public struct star
    {
        [SerializeField] public GameObject[] Stars;
    }
    public star[] activestar;
    
    /// <summary>
    /// brecks[0] to brecks[9] belong to Level1 to Level10; each is shown on reset and hidden again
    /// a second later by disableBrecks.
    /// </summary>
    public GameObject[] brecks;
    public GameObject[] RotatedObject;
    public GameObject[] Level9Circle;
    /// <summary>
    /// One shared material whose friction every level branch of ResetCurrentValue overwrites, since
    /// a level that skipped it would keep the previous level's value.
    /// </summary>
    public PhysicsMaterial2D BikeFraction;
    bool isInitialPos;
    public GameObject PlayerCopy;
    public int GetBikeValue()
    {
        // Integer Random.Range excludes its upper bound, so this returns 1 to 13.
        return UnityEngine.Random.Range(1, 14);
    }
    private void Start()
    {
        instance = this;
        TM = GetComponent<TextManager>();
        PPM = GetComponent<PlayerPrefsManager>();
        
        // Found by tag here and again in ResetCurrentValue and PLayerInitPos, so the player object
        // must carry the Player tag.
        Player = GameObject.FindGameObjectWithTag("Player");

        Invoke("SetTimeScale", 0.5f);

        SCORE = 0;
        // Loaded before SetMenu runs, which refreshes the menu texts.
        bestScore = PPM.LoadBestScore();
        GEMS = PPM.LoadGems();
        
        // The tutorial opens until it has been played through once.
        if (PlayerPrefs.GetInt("FIRSTLAUNCH") == 1)
            SetMenu();
        else
            SetTutorial();
        isInitialPos = false;

    }
    public void SetMenu()
    {

        gameState = GameState.MENU;

        CM.SetMenuCG();
        TM.UpdateMenuTexts();

    }
    /// <summary>
    /// Time stands still until the first tap of the tutorial, which sets it to 1.3.
    /// </summary>
    public void SetTutorial()
    {
        gameState = GameState.TUTORIAL;

        CM.SetTutorialCG();
        // Every time the tutorial opens, it starts again at its throttle phase.
        TutorialManager.tutorialPhase = TutorialManager.tutoPhase.THROTTLE;
        // Places the rider at the spawn for the current LevelManager level before the camera is
        // set.
        PLayerInitPos();
        // The camera follows the rider once it dies at the tutorial's end.
        CameraBehavior.instance.SetCamera();
        Time.timeScale = 0;
    }
    void DeActiveStar(int level)
    {
        // Hides the three stars and the time label; used for slots whose IsLevel key is not 1.
        for (int i = 0; i < 3; i++)
        {
            activestar[level].Stars[i].SetActive(false);
        }
        Leveltxt[level].gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the saved time as two fields: whole seconds, then hundredths. For 75.37 this gives
    /// "75:37".
    /// </summary>
    void convertTime(float LevelCompletedTime,int level, int CollectedStar)
    {
        Leveltxt[level].gameObject.SetActive(true);
        // Seconds are not folded into minutes, so 125.5 shows as "125:50".
        Leveltxt[level].text = string.Format("{0:00}:{1:00}", Mathf.Floor(LevelCompletedTime), Mathf.Floor((LevelCompletedTime * 100) % 100));
        for (int i = 0; i < 3; i++)
        {
            // Lights the first CollectedStar stars: 2 shows stars 0 and 1 and hides star 2; 0 or
            // less hides all three, and 3 or more shows all three.
            if (CollectedStar > i)
            {
                activestar[level].Stars[i].SetActive(true);
            }
            else
            {
                activestar[level].Stars[i].SetActive(false);
            }
        }
    }
    void levelValues()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a level never finished counts as not
        // completed and its slot is blanked. The same check repeats for slots 0 to 9, each key
        // number matching its slot.
        if (PlayerPrefs.GetInt("IsLevel0Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level0CompletedTime");
            convertTime(LevelCompletedTime, 0, PlayerPrefs.GetInt("Level0CompletedStar"));
        }
        else
        {
            DeActiveStar(0);

        }
        if (PlayerPrefs.GetInt("IsLevel1Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level1CompletedTime");
            convertTime(LevelCompletedTime, 1, PlayerPrefs.GetInt("Level1CompletedStar"));
        }
        else
        {
            DeActiveStar(1);

        }
        if (PlayerPrefs.GetInt("IsLevel2Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level2CompletedTime");
            convertTime(LevelCompletedTime, 2, PlayerPrefs.GetInt("Level2CompletedStar"));
        }
        else
        {
            DeActiveStar(2);

        }
        if (PlayerPrefs.GetInt("IsLevel3Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level3CompletedTime");
            convertTime(LevelCompletedTime, 3, PlayerPrefs.GetInt("Level3CompletedStar"));
        }
        else
        {
            DeActiveStar(3);

        }
        if (PlayerPrefs.GetInt("IsLevel4Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level4CompletedTime");
            convertTime(LevelCompletedTime, 4, PlayerPrefs.GetInt("Level4CompletedStar"));
        }
        else
        {
            DeActiveStar(4);

        }
        if (PlayerPrefs.GetInt("IsLevel5Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level5CompletedTime");
            convertTime(LevelCompletedTime, 5, PlayerPrefs.GetInt("Level5CompletedStar"));
        }
        else
        {
            DeActiveStar(5);

        }
        if (PlayerPrefs.GetInt("IsLevel6Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level6CompletedTime");
            convertTime(LevelCompletedTime, 6, PlayerPrefs.GetInt("Level6CompletedStar"));
        }
        else
        {
            DeActiveStar(6);

        }
        if (PlayerPrefs.GetInt("IsLevel7Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level7CompletedTime");
            convertTime(LevelCompletedTime, 7, PlayerPrefs.GetInt("Level7CompletedStar"));
        }
        else
        {
            DeActiveStar(7);

        }
        if (PlayerPrefs.GetInt("IsLevel8Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level8CompletedTime");
            convertTime(LevelCompletedTime, 8, PlayerPrefs.GetInt("Level8CompletedStar"));
        }
        else
        {
            DeActiveStar(8);

        }
        if (PlayerPrefs.GetInt("IsLevel9Completed") == 1)
        {
            LevelCompletedTime = PlayerPrefs.GetFloat("Level9CompletedTime");
            convertTime(LevelCompletedTime, 9, PlayerPrefs.GetInt("Level9CompletedStar"));
        }
        else
        {
            DeActiveStar(9);

        }
    }
    public void SetLevels()
    {
        // The state stays MENU on the level list, so Update's Escape check quits the app from here
        // too.
        gameState = GameState.MENU;

        CM.SetLevelCG();
        levelValues();
    }
    public void ResetCurrentValue()
    {
        // When the reference is missing, the player is searched for again by tag.
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");

        }
        // Detaches the rider from any object it was parented to during the last run, so it moves
        // on its own again.
        Player.transform.SetParent(null);
        LevelAnimation.instace.animator.Rebind();
        // Clears the level timer and its colors before the per-level branches run.
        TimeManager.instance.finalTime = 0;
        TimeManager.instance.time = 0;
        TimeManager.instance.Timer.color = TimeManager.instance.DefultColor;
        TimeManager.instance.timesec.color = TimeManager.instance.DefultColor;
        // Each branch rebuilds one level. It shows its brecks entry, sets friction and max speed,
        // and re-enables every child under its GemsN object, switching back on the sprite and
        // collider that GemBehavior turned off on pickup. A gameLevel that matches no branch gets
        // only the shared resets.
        if (LevelManager.gameLevel == LevelManager.GameLevel.Level1)
        {
            brecks[0].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems1");
            // Friction per level: 2.1 for Level1 and Level2, 2.4 for Level3, 1.5 for Level4, 2.3
            // for Level8, 2.5 for Level10, and 3 for the rest.
            BikeFraction.friction = 2.1f;
            // Max speed is 6000 on every level except Level6 (3700), Level7 (3500), and Level8 and
            // Level10 (5000).
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            for (int i = 0; i < LevelGems.transform.childCount; i++)
            {
                LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;
            }           
            LevelAnimation.instace.IsAnimateLevel1anim1 = false;
            // Started after the object is shown, so it stays visible for one second.
            StartCoroutine(disableBrecks(brecks[0]));
        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level2)
        {
            LevelAnimation.instace.IsAnimateLevel2anim1 = false;
            GameObject LevelGems = GameObject.Find("Gems2");
            BikeFraction.friction = 2.1f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            if (LevelGems!=null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;
                }
            }

            LevelAnimation.instace.IsAnimateLevel2anim2 = false;
            brecks[1].SetActive(true);
            StartCoroutine(disableBrecks(brecks[1]));
        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level3)
        {
            LevelAnimation.instace.IsAnimateLevel3anim1 = false;
            brecks[2].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems3");
            BikeFraction.friction = 2.4f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[2]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level4)
        {

  
            BikeFraction.friction = 1.5f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            brecks[3].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems4");
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[3]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level5)
        {

            brecks[4].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems5");
            BikeFraction.friction = 3f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            // Level5 turns Track7's collider back on and rotates its moving parts back to their
            // start angles.
            GameObject.Find("Track7").GetComponent<BoxCollider2D>().enabled = true;
            RotateProcess_Level5();
            StartCoroutine(disableBrecks(brecks[4]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level6)
        {

   
            brecks[5].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems6");
            BikeFraction.friction = 3f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 3700;
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[5]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level7)
        {
            brecks[6].SetActive(true);
            BikeFraction.friction = 3f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 3500;
            // The four lines return to heights one unit apart, from -1.218 to 1.782, and keep
            // their current x.
            Level7Lines[0].transform.position = new Vector2(Level7Lines[0].transform.position.x,-1.218f);
            Level7Lines[1].transform.position = new Vector2(Level7Lines[1].transform.position.x,-0.218f);
            Level7Lines[2].transform.position = new Vector2(Level7Lines[2].transform.position.x,0.782f);
            Level7Lines[3].transform.position = new Vector2(Level7Lines[3].transform.position.x,1.782f);

            GameObject LevelGems = GameObject.Find("Gems7");
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[6]));

        }

        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level8)
        {
            // Level8 calls LevelAnimation.AssignDefultValue before applying its own settings.
            LevelAnimation.instace.AssignDefultValue();
            BikeFraction.friction = 2.3f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 5000;
            brecks[7].SetActive(true);
            GameObject LevelGems = GameObject.Find("Gems8");
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[7]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level9)
        {
            
            GameObject LevelGems = GameObject.Find("Gems9");
            BikeFraction.friction = 3f;
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 6000;
            for (int i = 0; i< Level9Circle.Length; i++)
            {
                // Each circle turns to z -13.97 over 0.2 seconds through iTween instead of
                // snapping there.
                iTween.RotateTo(Level9Circle[i], new Vector3(0, 0,-13.97f), 0.2f);

            }
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            brecks[8].SetActive(true);
            StartCoroutine(disableBrecks(brecks[8]));

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level10)
        {

            brecks[9].SetActive(true);
            Player.GetComponent<PlayerController>().Motote_Max_Speed = 5000;
            BikeFraction.friction = 2.5f;
            GameObject LevelGems = GameObject.Find("Gems10");
            if (LevelGems != null)
            {
                for (int i = 0; i < LevelGems.transform.childCount; i++)
                {
                    LevelGems.transform.GetChild(i).gameObject.SetActive(true);
                    LevelGems.transform.GetChild(i).GetComponent<SpriteRenderer>().enabled = true;
                    LevelGems.transform.GetChild(i).GetComponent<PolygonCollider2D>().enabled = true;


                }
            }
            StartCoroutine(disableBrecks(brecks[9]));

        }


        // Moves the player to the default spawn and resets the camera. Both callers then run
        // SetGame, whose PLayerInitPos applies the level-specific spawn.
        ResetPlayerAndRoad();
    }
    public void RotateProcess_Level5()
    {
        // Each part turns to its own start angle over 0.2 seconds through iTween.
        iTween.RotateTo(RotatedObject[0], new Vector3(0, 0,  179.393f), 0.2f);
        Debug.Log("hello");
        iTween.RotateTo(RotatedObject[1], new Vector3(0, 0, -107.417f), 0.2f);
        iTween.RotateTo(RotatedObject[2], new Vector3(0, 0,  -107.715f), 0.2f);


    }
    public void ResetLevels()
    {
        // The player is switched back on first, because SetPause deactivates it.
        Player.SetActive(true);

        // The reset runs before SetGame, so the spawn and time scale from SetGame are the last
        // ones applied.
        ResetCurrentValue();
        SetGame();

    }
     IEnumerator disableBrecks(GameObject Obj)
    {
        // WaitForSeconds counts scaled time: at the 1.3 time scale this lasts about 0.77 real
        // seconds, and it does not advance while the time scale is 0.
        yield return new WaitForSeconds(1);
        Debug.Log("hhello ");
        Obj.SetActive(false);

    }
    public void resumegame()
    {
        // Unlike SetGame, this keeps SCORE and the player's position, so play continues where it
        // paused.
        Player.gameObject.SetActive(true);

        gameState = GameState.GAME;
        CM.SetGameCG();
        Time.timeScale = 1.3f;
    }
    public void SetGame()
    {
        Debug.Log("Hey");
        gameState = GameState.GAME;

        CM.SetGameCG();
        SCORE = 0;
        // During play, game time runs 1.3 times faster than real time.
        Time.timeScale = 1.3f;
        
        PLayerInitPos();
        CameraBehavior.instance.SetCamera();
    }
    void TimeScaleOne()
    {
        // Sets the same 1.3 scale as SetGame and resumegame.
        Time.timeScale = 1.3f;
    }
    public void SetShop()
    {
        gameState = GameState.SHOP;

        CM.SetShopCG();

        // Gems are saved on entering the shop; while SHOP is active, Update then refreshes the
        // shop texts every frame.
        PPM.SaveGems(GEMS);
        
    }
    public void SetSettings()
    {
        gameState = GameState.SETTINGS;

        CM.SetSettingsCG();
    }
    public void SetStats()
    {
        gameState = GameState.STATS;

        CM.SetStatsCG();
    }
    public void SetPause()
    {
        // Deactivating the player halts its physics and scripts while the time scale stays as it
        // is; resumegame or SetMenuFromPause turns it back on.
        Player.gameObject.SetActive(false);
        
        gameState = GameState.PAUSE;

        CM.SetPauseCG();
        // The throttle sound is muted while paused.
        SoundsManager.instance.Throttle.volume = 0;
    }
    public void SetMenuFromPause()
    {
        // Leaving a pause captures a photo for sharing and requests banner ads before the menu
        // shows.
        Sharing.instance.GetPhoto();
        GoogleMobileAdsDemoScript.instance.RequestBannerads();
        Player.SetActive(true);

        gameState = GameState.MENU;

        CM.SetMenuCG();

        ResetPlayerAndRoad();
        TM.UpdateMenuTexts();
        
        // Best score and gems are written to storage at this point, where a run ends through the
        // pause menu.
        PPM.SaveBestScore(bestScore);
        PPM.SaveGems(GEMS);
        FFC.NewFunnyFact();
    }
    void SetTimeScale()
    {
    }

    public void PLayerInitPos()
    {
        // Found again by tag on every call, so the object currently tagged Player is the one
        // placed.
        Player = GameObject.FindGameObjectWithTag("Player");
        Debug.Log(LevelManager.gameLevel);
        // Levels 3, 6 and 7 spawn at their own transforms; every other level uses
        // PlayerInitialPos.
        if (LevelManager.gameLevel == LevelManager.GameLevel.Level6)
        {
            Player.transform.position = PlayerInitialPos_for6Level.transform.position;

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level3)
        {
            Player.transform.position = PlayerInitialPos_for3Level.transform.position;

        }
        else if (LevelManager.gameLevel == LevelManager.GameLevel.Level7)
        {
            Player.transform.position = PlayerInitialPos_for7Level.transform.position;

        }
        else
        {
            Player.transform.position = PlayerInitialPos.position;

        }

        // The body type goes back to Dynamic so physics moves the bike again, and the rotation is
        // zeroed so it starts upright.
        Player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        Player.transform.localEulerAngles = new Vector3(0, 0, 0);

    }

    void Update()
    {
        if (gameState == GameState.MENU)
        {
            // Escape, which also receives the Android back button, quits only from MENU.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExitApp();
            }
        }
        else if (gameState == GameState.GAME)
        {
            // Score is the distance along x in steps of 3 units, truncated: x = 10.5 gives
            // (int)3.5 = 3. Below x = 3 the value is 0, so SCORE is 0. If the rider rolls back and
            // the value drops below SCORE, SCORE becomes 0 for that frame and takes the lower
            // value on the next.
            if ((int)(Player.transform.position.x / 3) > 0 && SCORE <= (int)(Player.transform.position.x / 3))
            {
                SCORE = (int)(Player.transform.position.x / 3);
            }
            else
            {
                SCORE = 0;
            }
            // bestScore only rises; it is saved when the player leaves through SetMenuFromPause.
            bestScore = (SCORE > bestScore) ? SCORE : bestScore;

            if (previousGEMS != GEMS)
            {
                PPM.SaveGems(GEMS);
                previousGEMS = GEMS;
            }
        }
        else if (gameState == GameState.SHOP)
        {
            TM.UpdateShopTexts();
        }

        // Checked separately from the chain above; while LEVELCLEAR holds, the bike's speed is
        // forced to 0 every frame.
        if (gameState == GameState.LEVELCLEAR && Player != null)
        {
            Player.GetComponent<PlayerController>().Speed = 0;
        }
    }
    public void ResetPlayerAndRoad()
    {
        // Always the default spawn, whatever the level.
        Player.transform.position = PlayerInitialPos.position;
        Player.transform.localEulerAngles = new Vector3(0, 0, 0);
        // A z of -10 keeps the camera in front of the 2D scene, and a size of 4 resets the zoom.
        Camera.main.transform.position = new Vector3(0, 0, -10);
        Camera.main.orthographicSize = 4f;
    }

    public void ExitApp()
    {
       
        // Application.Quit has no effect in the Unity Editor.
        Application.Quit();
    }
    public RectTransform rectTransform;
    public void NextLevel()
    {
        // The current enum's integer value plus one is passed to ChooseLevel as the next level.
        int tmplevel = (int)LevelManager.gameLevel;
        // Vector3.Lerp clamps t to 1, so t = 2 moves the panel the full 1080 units left at once.
        rectTransform.anchoredPosition = Vector3.Lerp(new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y), new Vector2(rectTransform.anchoredPosition.x - 1080, rectTransform.anchoredPosition.y), 2);
        
        tmplevel++;
        GameObject.Find("LevelManager").GetComponent<LevelManager>().ChooseLevel(tmplevel);
        // ResetCurrentValue and SetGame both branch on LevelManager.gameLevel, so they run after
        // the level choice.
        ResetCurrentValue();
        SetGame();
    }
}
