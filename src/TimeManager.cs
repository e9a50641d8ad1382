/*
 * Runs the level timer, which counts up during play, writes the time as minutes, seconds and
 * hundredths into three Text fields, and turns them red once the run falls behind the saved result
 * for the level. FixedUpdate drives everything. When the game state becomes GAME, it starts the
 * clock one second later, then advances it each physics step through CatchClick and compares
 * TotalTime with PlayerPrefs values. Leaving GAME stops the clock, and two seconds later
 * ResetTimer clears the display and restores the colour captured in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// When nonzero, the next CatchClick zeroes it and takes 0.5 s off the elapsed time.
    /// </summary>
    public float time;
    public static TimeManager instance;

    public Text Timer, timesec, mintimes;
    /// <summary>
    /// finalTime is the raw elapsed seconds; TotalTime is rebuilt from the displayed parts and is
    /// what the level checks read.
    /// </summary>
    public float finalTime, TotalTime;


    public bool isStart;
    public Color DefultColor;

    Color color;
    /// <summary>
    /// 0 before the first GAME step, 1 while in GAME and 2 once a reset has been queued, so
    /// ResetTimer starts once per exit from GAME.
    /// </summary>
    int permit;
    void Start()
    {
        finalTime = 0;
        instance = this;
        isStart = false;
        DefultColor = Timer.color;
    }

    /// <summary>
    /// Adds one step of time and refreshes the three labels. It is called from FixedUpdate, where
    /// Time.deltaTime gives the fixed step length.
    /// </summary>
    public void CatchClick()
    {
        // A zero time means no pending deduction, so only the step's time is added.
        if (time == 0)
        {
            finalTime += Time.deltaTime;
        }
        else
        {
            // Consumes the pending value so the 0.5 s deduction happens only once per nonzero
            // time.
            time = 0;
            finalTime += Time.deltaTime;
            finalTime = finalTime - 0.5f;
        }

        //Integer Timer
        int sec = (int)finalTime % 60;
        // Whole seconds within the current minute: for a finalTime of 75.25, sec is 75 % 60 = 15.
        Timer.text = sec.ToString("00");

        //Decimel Timer
        float deciSec = (finalTime * 100) % 100;
        // Keeps the fractional part as hundredths: 75.25 gives 7525 % 100, about 25, cut to two
        // decimals.
        deciSec = Mathf.Floor(deciSec * 100) / 100;
        timesec.text = deciSec.ToString(":00");

        //min Timer
        float tempTime = Mathf.Floor(finalTime / 60);

        //Total Time
        TotalTime = (tempTime) * 60 + sec + deciSec / 100;

        // The minute label appears only from the first full minute on. For 75.25 the minutes are
        // 1, the label shows "01:" and TotalTime is 60 + 15 + 25 / 100 = 75.25.
        if (tempTime > 0)    //min Timer On
        {
            mintimes.gameObject.SetActive(true);
            mintimes.text = tempTime.ToString("00") + ":";
        }
    }

    /// <summary>
    /// Invoked by name from FixedUpdate, so renaming it needs the string there changed too. It
    /// takes the first step before marking the clock as running.
    /// </summary>
    void StartTimer()
    {
        CatchClick();
        isStart = true;
    }


    void FixedUpdate()
    {
        if (GameController.gameState == GameController.GameState.GAME)
        {
            // The clock starts one second after the state becomes GAME. One StartTimer is queued
            // at a time, so only that one adds a step through CatchClick.
            if (!isStart && !IsInvoking("StartTimer"))
            {
                Invoke("StartTimer", 1f);
            }
            // Once running, the clock advances one step per FixedUpdate call.
            if (isStart)
            {
                CatchClick();
            }
        }

        // Leaving GAME only stops counting; the labels keep their values until ResetTimer runs.
        if (GameController.gameState != GameController.GameState.GAME)
        {
            if (isStart)
            {
                isStart = false;
            }
        }

        // Each level block compares the running TotalTime with the star count and time saved under
        // the previous index's keys (Level1 reads the Level0 keys), and turns the labels red when
        // the run is behind.
        if (GameController.gameState == GameController.GameState.GAME)
        {
            //level1
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level1)
            {
                // A missing key reads as 0 stars, which matches none of the cases below, so the
                // labels keep their colour.
                int star1level0 = PlayerPrefs.GetInt("Level0CompletedStar");
                float tietaken1level0 = instance.TotalTime;
                // With one saved star, the run goes red once it passes the level's fixed limit, 18
                // s here.
                if (star1level0 == 1 && tietaken1level0 > 18f)
                {
                    ColorChange();
                }
                // With two or three stars a second, smaller limit applies: red if both the run and
                // the saved time exceed it, or if the run is under it but already slower than the
                // saved time.
                if (star1level0 == 2 || star1level0 == 3)
                {
                    if (tietaken1level0 > 15f && PlayerPrefs.GetFloat("Level0CompletedTime") > 15)
                    {
                        ColorChange();
                    }
                    if (tietaken1level0 < 15f && PlayerPrefs.GetFloat("Level0CompletedTime") < tietaken1level0)
                    {
                        ColorChange();
                    }
                }
            }

            // level2
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level2)
            {
                int star1level1 = PlayerPrefs.GetInt("Level1CompletedStar");
                float tietaken1level1 = instance.TotalTime;
                // Example for Level2 with two stars saved at 30 s: at a TotalTime of 31, 31 < 35
                // and 30 < 31, so the labels turn red. With 38 s saved instead, the run turns red
                // only after 35 s.
                if (star1level1 == 1 && tietaken1level1 > 40)
                {
                    ColorChange();
                }
                if (star1level1 == 2 || star1level1 == 3)
                {
                    if (tietaken1level1 > 35 && PlayerPrefs.GetFloat("Level1CompletedTime") > 35)
                    {
                        ColorChange();
                    }
                    if (tietaken1level1 < 35 && PlayerPrefs.GetFloat("Level1CompletedTime") < tietaken1level1)
                    {
                        ColorChange();
                    }
                }
            }

            // level3
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level3)
            {
                int star1level2 = PlayerPrefs.GetInt("Level2CompletedStar");
                float tietaken1level2 = instance.TotalTime;
                if (star1level2 == 1 && tietaken1level2 > 50)
                {
                    ColorChange();
                }
                if (star1level2 == 2 || star1level2 == 3)
                {
                    if (tietaken1level2 > 45 && PlayerPrefs.GetFloat("Level2CompletedTime") > 45)
                    {
                        ColorChange();
                    }
                    if (tietaken1level2 < 45 && PlayerPrefs.GetFloat("Level2CompletedTime") < tietaken1level2)
                    {
                        ColorChange();
                    }
                }
            }

            // level4
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level4)
            {
                int star1level3 = PlayerPrefs.GetInt("Level3CompletedStar");
                float tietaken1level3 = instance.TotalTime;
                if (star1level3 == 1 && tietaken1level3 > 37)
                {
                    ColorChange();
                }
                if (star1level3 == 2 || star1level3 == 3)
                {
                    if (tietaken1level3 > 35 && PlayerPrefs.GetFloat("Level3CompletedTime") > 35)
                    {
                        ColorChange();
                    }
                    if (tietaken1level3 < 35 && PlayerPrefs.GetFloat("Level3CompletedTime") < tietaken1level3)
                    {
                        ColorChange();
                    }
                }
            }

            // level5
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level5)
            {
                int star1level4 = PlayerPrefs.GetInt("Level4CompletedStar");
                float tietaken1level4 = instance.TotalTime;
                if (star1level4 == 1 && tietaken1level4 > 27)
                {
                    ColorChange();
                }
                if (star1level4 == 2 || star1level4 == 3)
                {
                    if (tietaken1level4 > 25f && PlayerPrefs.GetFloat("Level4CompletedTime") > 25)
                    {
                        ColorChange();
                    }
                    if (tietaken1level4 < 25 && PlayerPrefs.GetFloat("Level4CompletedTime") < tietaken1level4)
                    {
                        ColorChange();
                    }
                }
            }

            // level6
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level6)
            {
                int star1level5 = PlayerPrefs.GetInt("Level5CompletedStar");
                float tietaken1level5 = instance.TotalTime;
                if (star1level5 == 1 && tietaken1level5 > 28)
                {
                    ColorChange();
                }
                if (star1level5 == 2 || star1level5 == 3)
                {
                    if (tietaken1level5 > 25 && PlayerPrefs.GetFloat("Level5CompletedTime") > 25)
                    {
                        ColorChange();
                    }
                    if (tietaken1level5 < 25 && PlayerPrefs.GetFloat("Level5CompletedTime") < tietaken1level5)
                    {
                        ColorChange();
                    }
                }
            }

            //level7
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level7)
            {
                int star1level6 = PlayerPrefs.GetInt("Level6CompletedStar");
                float tietaken1level6 = instance.TotalTime;
                if (star1level6 == 1 && tietaken1level6 > 18)
                {
                    ColorChange();
                }
                if (star1level6 == 2 || star1level6 == 3)
                {
                    if (tietaken1level6 > 17 && PlayerPrefs.GetFloat("Level6CompletedTime") > 17)
                    {
                        ColorChange();
                    }
                    if (tietaken1level6 < 17 && PlayerPrefs.GetFloat("Level6CompletedTime") < tietaken1level6)
                    {
                        ColorChange();
                    }
                }
            }
            // level8
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level8)
            {
                int star1level7 = PlayerPrefs.GetInt("Level7CompletedStar");
                float tietaken1level7 = instance.TotalTime;
                if (star1level7 == 1 && tietaken1level7 > 36)
                {
                    ColorChange();
                }
                if (star1level7 == 2 || star1level7 == 3)
                {
                    if (tietaken1level7 > 25 && PlayerPrefs.GetFloat("Level7CompletedTime") > 25)
                    {
                        ColorChange();
                    }
                    if (tietaken1level7 < 25 && PlayerPrefs.GetFloat("Level7CompletedTime") < tietaken1level7)
                    {
                        ColorChange();
                    }
                }
            }
            //level9
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level9)
            {
                int star1level8 = PlayerPrefs.GetInt("Level8CompletedStar");
                float tietaken1level8 = instance.TotalTime;
                if (star1level8 == 1 && tietaken1level8 > 26)
                {
                    ColorChange();
                }
                if (star1level8 == 2 || star1level8 == 3)
                {
                    if (tietaken1level8 > 25 && PlayerPrefs.GetFloat("Level8CompletedTime") > 25)
                    {
                        ColorChange();
                    }
                    if (tietaken1level8 < 25 && PlayerPrefs.GetFloat("Level8CompletedTime") < tietaken1level8)
                    {
                        ColorChange();
                    }
                }
            }
            //level10
            if (LevelManager.gameLevel == LevelManager.GameLevel.Level10)
            {
                int star1level9 = PlayerPrefs.GetInt("Level9CompletedStar");
                float tietaken1level9 = instance.TotalTime;
                if (star1level9 == 1 && tietaken1level9 > 21)
                {
                    ColorChange();
                }
                if (star1level9 == 2 || star1level9 == 3)
                {
                    if (tietaken1level9 > 20 && PlayerPrefs.GetFloat("Level9CompletedTime") > 20)
                    {
                        ColorChange();
                    }
                    if (tietaken1level9 < 20 && PlayerPrefs.GetFloat("Level9CompletedTime") < tietaken1level9)
                    {
                        ColorChange();
                    }
                }
            }
            // Marks that the game has been in GAME, arming a single reset for the next exit.
            permit = 1;
        }
        else
        {
            if (permit == 1)
            {
                permit = 2;
                StartCoroutine(ResetTimer());
            }
        }
    }

    /// <summary>
    /// The two-second delay keeps the final time on screen before the labels return to zeros and
    /// the default colour, and the minute label is hidden again.
    /// </summary>
    IEnumerator ResetTimer()
    {
        yield return new WaitForSeconds(2f);
        TotalTime = 0;
        ColorChange1();
        mintimes.text = "00:";
        timesec.text = ":00";
        Timer.text = "00";
        mintimes.gameObject.SetActive(false);
    }

    /// <summary>
    /// The colour check makes the repeated calls from every FixedUpdate cheap; only ColorChange1
    /// sets the colour back.
    /// </summary>
    void ColorChange()
    {
        if (Timer.color != Color.red)
        {
            Timer.color = Color.red;
            timesec.color = Color.red;
            mintimes.color = Color.red;
        }
    }
    /// <summary>
    /// Restores all three labels to the colour Timer had when Start ran.
    /// </summary>
    public void ColorChange1()
    {
        Timer.color = DefultColor;
        timesec.color = DefultColor;
        mintimes.color = DefultColor;
        Debug.Log(DefultColor);
    }
}
