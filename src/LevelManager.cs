/*
 * Prepares a chosen level and its menu texts. Given a zero-based level number, it reads that
 * level's stored star count and best time from PlayerPrefs and sets the star, goal-time and
 * best-time texts to match. It then runs level-specific resets, shows only the chosen level object
 * and records it in the static gameLevel. Last, it reapplies the saved road colour, which comes
 * from the chosen theme swatch under ThemeParent, is written to every active object tagged Road
 * and is saved again. Start must run before the tenth level is chosen, since it records the six
 * line rest positions that level restores.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Level roots, indexed like ChooseLevel's SelectedNo argument; index i is shown as level i+1
    /// and maps to GameLevel by position, so index 0 is Level1.
    /// </summary>
    public GameObject[] Levels;

    public enum GameLevel
    {
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10
    }
    /// <summary>
    /// Rebuilt from ThemeParent's children on every SetRoadsColor call, so themes added or
    /// reordered in the hierarchy are picked up without other changes.
    /// </summary>
    GameObject[] Themes;
    public GameObject ThemeParent;

    /// <summary>
    /// Set by ChooseLevel to the enum value at the chosen index; left unchanged when the index
    /// matches no level object, and DissableAllLevels does not clear it.
    /// </summary>
    public static GameLevel gameLevel;
    public Text UserNeedToFinishTime, LevelToReach, BestScore;
    public GameObject Star;
    /// <summary>
    /// Stars stored for the level being prepared: 0 hides the goal and best time, 1 and 2 show the
    /// next star and its time limit, and 3 shows the best time instead; any other value leaves the
    /// texts as they were.
    /// </summary>
    int starlevel;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static LevelManager instance;
    public GameObject Timer, TimerPos1, TimerPos2;
    // For Level10 Objects set
    public GameObject[] LinesLeve10;
    /// <summary>
    /// Rest positions of the first six lines, captured in Start from their local positions; any
    /// values set in the Inspector are overwritten there.
    /// </summary>
    public Vector3[] RefLinesLeve10;
    /// <summary>
    /// Last applied road colour, shared statically; only SetRoadsColor changes it.
    /// </summary>
    public static Color ROADSCOLOR;
    public void setTimer(int starlevel)
    {
    }
	/// <summary>
	/// SelectedNo is expected from 0 to 9. Each region below handles one value and reads
	/// PlayerPrefs keys numbered the same way, so the LEVEL1 region uses Level0CompletedStar. A
	/// missing key reads as 0 stars, which hides every goal text.
	/// </summary>
	public void ChooseLevel (int SelectedNo) {

        // GameObject.Find only returns active objects, so an object named Player must be active
        // when this runs; its body is made dynamic so physics moves it again.
        GameObject.Find("Player").GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        GameController.instance.Player.SetActive(true);
        // Hides the banner before play; this needs that script's static instance to be set
        // already.
        GoogleMobileAdsDemoScript.instance.DestroyBanner();
        #region LEVEL1 
        if (SelectedNo == 0)
        {
              // One stored star makes the next goal star 2 with the looser limit; two stars make
              // it star 3 with the tighter limit, for example 18:00 and then 15:00 here.
              starlevel = PlayerPrefs.GetInt("Level0CompletedStar");
            setTimer( starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "18:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "15:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                // Best time for this level, stored under the same zero-based number as its star
                // count.
                float stVal = PlayerPrefs.GetFloat("Level0CompletedTime");
                // The first field is whole seconds wrapped at 60 and the second is hundredths:
                // 12.345 gives 12 and floor(1234.5 % 100) = 34, shown as 12:34, while 75.5 gives
                // 15:50.
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL2
        if (SelectedNo == 1)
        { starlevel = PlayerPrefs.GetInt("Level1CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "40:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "35:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level1CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL3
        if (SelectedNo == 2)
        { starlevel = PlayerPrefs.GetInt("Level2CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "50:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "45:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level2CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL4
        if (SelectedNo == 3)
        { starlevel = PlayerPrefs.GetInt("Level3CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "37:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "35:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level3CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL5
        if (SelectedNo == 4)
        { starlevel = PlayerPrefs.GetInt("Level4CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "27:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "25:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level4CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL6
        if (SelectedNo == 5)
        { starlevel = PlayerPrefs.GetInt("Level5CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                // Only this branch logs when no stars are stored; the log does not change the
                // display.
                Debug.Log ("Tra suceesfull");
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                 UserNeedToFinishTime.text = "28:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "25:00"; 
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level5CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL7
        if (SelectedNo == 6)
        {
            starlevel = PlayerPrefs.GetInt("Level6CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "18:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "17:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level6CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL8
        if (SelectedNo == 7)
        {
            starlevel = PlayerPrefs.GetInt("Level7CompletedStar");
            setTimer(starlevel);
            // Only the eighth level (index 7) resets LevelAnimation to its defaults, after the
            // timer call and before the texts are set; LevelAnimation.instace must exist by then.
            LevelAnimation.instace.AssignDefultValue();
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "36:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "25:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level7CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL9
        if (SelectedNo == 8)
        {
            // Detaches the player from any parent and keeps its world position, so on this level
            // it no longer follows a parent's movement; the other levels leave its parent as it
            // is.
            GameObject.Find("Player").transform.SetParent(null);
            starlevel = PlayerPrefs.GetInt("Level8CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "26:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "25:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level8CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
        }
        #endregion
        #region LEVEL10
        if (SelectedNo == 9)
        {
            starlevel = PlayerPrefs.GetInt("Level9CompletedStar");
            setTimer(starlevel);
            if (starlevel == 0)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
            }
            else if (starlevel == 1)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "2";
                UserNeedToFinishTime.text = "21:00";
            }
            else if (starlevel == 2)
            {
                BestScore.gameObject.SetActive(false);
                Star.gameObject.SetActive(true);
                UserNeedToFinishTime.gameObject.SetActive(true);
                LevelToReach.text = "3";
                UserNeedToFinishTime.text = "20:00";
            }
            else if (starlevel == 3)
            {
                BestScore.gameObject.SetActive(true);
                Star.SetActive(false);
                UserNeedToFinishTime.gameObject.SetActive(false);
                float stVal = PlayerPrefs.GetFloat("Level9CompletedTime");
                BestScore.text = "Best Time " + string.Format("{0:00}:{1:00}", Mathf.Floor(stVal) % 60, Mathf.Floor(((stVal * 100) % 100)));
            }
            // The six lines are made static so physics stops moving them, then put back at the
            // positions Start recorded; LinesLeve10 and RefLinesLeve10 must each hold at least six
            // entries.
            for (int i = 0; i < 6; i++)
            {
                LinesLeve10[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
                LinesLeve10[i].transform.localPosition = RefLinesLeve10[i];
            }
        }
        #endregion
        // Runs after the per-level setup: only the matching level object is activated and
        // gameLevel is set from its index; an index beyond the array deactivates every level and
        // leaves gameLevel unchanged.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (SelectedNo == i)
            {
                Levels[i].SetActive(true);
                // The cast maps by position, so Levels[0] becomes Level1 and Levels[9] becomes
                // Level10.
                gameLevel = ((GameLevel)i);
                Debug.Log("Level Number Is  " + gameLevel);
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }
        // A missing key reads as 0, the first theme. This comes after the level objects are
        // toggled because SetRoadsColor only finds active Road objects, so the level just shown
        // gets its roads coloured.
        int index = PlayerPrefs.GetInt("Current_Theme");
        SetRoadsColor(index);
    }
    /// <summary>
    /// Callable without ChooseLevel; it depends on Start having recorded the rest positions.
    /// </summary>
    public void ResetValueLevel10()
    {
        for (int i = 0; i < 6; i++)
        {
            LinesLeve10[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            LinesLeve10[i].transform.localPosition = RefLinesLeve10[i];
        }
    }
    /// <summary>
    /// colorIndex must be below ThemeParent's child count, and the first child of each theme must
    /// carry an Image whose colour is used.
    /// </summary>
    public void SetRoadsColor(int colorIndex)
    {
        Themes = new GameObject[ThemeParent.transform.childCount];
        for (int i = 0; i < Themes.Length; i++)
        {
            Themes[i] = ThemeParent.transform.GetChild(i).gameObject;
        }
        // Example: index 2 takes the Image colour from the first child of ThemeParent's third
        // child.
        ROADSCOLOR = Themes[colorIndex].transform.GetChild(0).GetComponent<Image>().color;

        // FindGameObjectsWithTag skips inactive objects, so roads in hidden levels keep their old
        // colour until this runs again while their level is shown.
        GameObject[] roadsobs = GameObject.FindGameObjectsWithTag("Road");

        foreach (GameObject roadobs in roadsobs)
        {
            roadobs.GetComponent<SpriteRenderer>().color = ROADSCOLOR;
        }
        // Saves the index back, so the next ChooseLevel reapplies the same theme.
        PlayerPrefsManager playerPrefsManager = new PlayerPrefsManager();
        playerPrefsManager.Set_CurrentTheme(colorIndex);
    }
    /// <summary>
    /// Captures the rest positions once; later moves of the lines do not change them, which lets
    /// the resets return the lines to where they began.
    /// </summary>
    void Start () {
        instance = this;

        #region Level10 objescts
        RefLinesLeve10 = new Vector3[6];
        for (int i = 0; i < 6; i++)
        {
            RefLinesLeve10[i] = LinesLeve10[i].transform.localPosition;
        }
        #endregion
    }
	
    void Update () {

   }

    /// <summary>
    /// Hides every level object without touching gameLevel, ROADSCOLOR or saved data.
    /// </summary>
    public void DissableAllLevels()
    {
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].SetActive(false);
        }
    }
}
