/*
 * Loads lifetime statistics through PlayerPrefsManager into static counters that other scripts
 * change, shows them as labels, and turns the bike and theme unlock counts into percentage text
 * and fill bars. After changing a counter, callers use SaveStats, which writes the six counters
 * back and reloads them so the labels and bars match the stored values.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsManager : MonoBehaviour
{
    [Header("Managers")]
    public PlayerPrefsManager PPM;


    [Header("Gems Text")]
    public Text T_Gems_Stats;

    [Header("Stats Texts")]
    public Text T_unlockedBikes;
    public Text T_unlockedThemes;
    public Text T_racesPlayed;
    public Text T_totalScore;
    public Text T_averageScore;
    public Text T_totalGems;
    public Text T_totalFlips;

    [Header("Stats Values")]
    public static int unlockedBikes;
    public static int unlockedThemes;
    private float bikesPercentage;
    private float themesPercentage;
    public static int racesPlayed;
    public static int totalScore;
    public static int averageScore;
    public static int totalGems;
    public static int totalFlips;

    [Header("Shop Bikes & Themes Transforms")]
    public Transform BikesTransform;
    public Transform ThemesTransform;

    [Header("Bikes & Themes Fill Images")]
    public Image BikeFill;
    public Image ThemeFill;



    public static StatsManager instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
        LoadStatsValues();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadStatsValues()
    {
        unlockedBikes = PPM.LoadUnlockedBikes();
        unlockedThemes = PPM.LoadUnlockedThemes();
        racesPlayed = PPM.LoadRacesPlayed();
        totalScore = PPM.LoadTotalScore();
        averageScore = PPM.LoadAverageScore();
        totalGems = PPM.LoadTotalGems();

        // Percentages divide by the number of children of the shop containers, taken as the item
        // totals. Example: 3 unlocked of 10 bikes gives 0.3, shown as 30.0% and a bar 30% full.
        float totalBikes = BikesTransform.childCount;
        float tBikesUnlocked = unlockedBikes;
        bikesPercentage = tBikesUnlocked / totalBikes;

        float tThemes = ThemesTransform.childCount;
        // One is added for the first theme, which purchases never count since they unlock indices
        // from 1 up: 2 bought of 8 themes gives 3/8 = 0.375, shown as 37.5%.
        float tThemesUnlocked = unlockedThemes+1;
        themesPercentage = tThemesUnlocked / tThemes;

        SetTexts();
        SetFillAmount();
    }

    public void SetTexts()
    {
        T_unlockedBikes.text = (bikesPercentage * 100f).ToString("0.0") + "%";
        T_unlockedThemes.text = (themesPercentage * 100f).ToString("0.0") + "%";
        T_racesPlayed.text = racesPlayed + "";
        T_totalScore.text = totalScore + "";
        T_averageScore.text = averageScore + "";
        T_totalGems.text = totalGems + "";
        // The flip total is read straight from stored data on each call.
        T_totalFlips.text = PlayerPrefsManager.instance.LoadTotalFlips() + "";
        T_Gems_Stats.text = GameController.GEMS + "";
    }

    public void SetFillAmount()
    {
        BikeFill.fillAmount = bikesPercentage;
        ThemeFill.fillAmount = themesPercentage;
    }

    public void SaveStats()
    {
		Debug.Log (unlockedBikes);
        PPM.SaveUnlockedBikes(unlockedBikes);
        PPM.SaveUnlockedThemes(unlockedThemes);
        PPM.SaveRacesPlayed(racesPlayed);
        PPM.SaveTotalScore(totalScore);
        PPM.SaveAverageScore(averageScore);
        PPM.SaveTotalGems(totalGems);

        LoadStatsValues();
    }

}
