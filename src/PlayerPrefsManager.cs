/*
 * Wraps PlayerPrefs with a load method and a save method for each saved integer: best score, gems,
 * the lifetime stats, the current bike and theme, and one purchase flag per bike or theme index.
 * PlayerPrefs.GetInt returns 0 for a key that was never set, so a fresh save reads as no gems, no
 * best score and nothing bought, with bike 0 and theme 0 as current.
 */
using UnityEngine;

/// <summary>
/// Reads and writes the saved values of the game, one PlayerPrefs key a method. Other scripts read
/// "BESTSCORE" and "Current_Theme" directly, so those keys keep their names.
/// </summary>
public class PlayerPrefsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so that StatsManager's Start finds it.
    /// </summary>
    public static PlayerPrefsManager instance;

    void Awake()
    {
        // The static field keeps whichever manager woke last; Scene builds only one, on the
        // GameController object.
        instance = this;
    }

    #region Score & Gems
    public int LoadBestScore()
    {
        return PlayerPrefs.GetInt("BESTSCORE");
    }
    public void SaveBestScore(int bestScore)
    {
        PlayerPrefs.SetInt("BESTSCORE", bestScore);
    }
    public int LoadGems()
    {
        return PlayerPrefs.GetInt("GEMS");
    }
    public void SaveGems(int gems)
    {
        PlayerPrefs.SetInt("GEMS", gems);
    }
    #endregion

    #region Stats
    public int LoadUnlockedBikes()
    {
        return PlayerPrefs.GetInt("UNLOCKEDBIKES");
    }
    public void SaveUnlockedBikes(int unlockedBikes)
    {
        PlayerPrefs.SetInt("UNLOCKEDBIKES", unlockedBikes);
    }
    public int LoadUnlockedThemes()
    {
        return PlayerPrefs.GetInt("UNLOCKEDTHEMES");
    }
    public void SaveUnlockedThemes(int unlockedThemes)
    {
        PlayerPrefs.SetInt("UNLOCKEDTHEMES", unlockedThemes);
    }
    public int LoadRacesPlayed()
    {
        return PlayerPrefs.GetInt("RACESPLAYED");
    }
    public void SaveRacesPlayed(int racesPlayed)
    {
        PlayerPrefs.SetInt("RACESPLAYED", racesPlayed);
    }
    public int LoadTotalScore()
    {
        return PlayerPrefs.GetInt("TOTALSCORE");
    }
    public void SaveTotalScore(int totalScore)
    {
        PlayerPrefs.SetInt("TOTALSCORE", totalScore);
    }
    public int LoadAverageScore()
    {
        // The average is kept as an int like every other value here, so it holds whole numbers
        // only.
        return PlayerPrefs.GetInt("AVERAGESCORE");
    }
    public void SaveAverageScore(int averageScore)
    {
        PlayerPrefs.SetInt("AVERAGESCORE", averageScore);
    }
    public int LoadTotalGems()
    {
        return PlayerPrefs.GetInt("TOTALGEMS");
    }
    public void SaveTotalGems(int totalGems)
    {
        PlayerPrefs.SetInt("TOTALGEMS", totalGems);
    }
    public int LoadTotalFlips()
    {
        return PlayerPrefs.GetInt("TOTALFLIPS");
    }
    public void SaveTotalFlips(int totalFlips)
    {
        PlayerPrefs.SetInt("TOTALFLIPS", totalFlips);
    }
    #endregion

    #region Shop
    /// <summary>
    /// 1 once the bike at index is bought, else 0.
    /// </summary>
    public int LoadBikePurchased(int index)
    {
        // The key is built from the index, so index 3 reads BIKE_PURCHASED_3; no index is
        // range-checked, and each one gets its own key.
        return PlayerPrefs.GetInt("BIKE_PURCHASED_" + index);
    }
    public void SaveBikePurchased(int index)
    {
        // Always stores 1: these methods can mark an item bought but never clear it.
        PlayerPrefs.SetInt("BIKE_PURCHASED_" + index, 1);
    }
    public int LoadThemePurchased(int index)
    {
        return PlayerPrefs.GetInt("THEME_PURCHASED_" + index);
    }
    public void SaveThemePurchased(int index)
    {
        PlayerPrefs.SetInt("THEME_PURCHASED_" + index, 1);
    }
    public int Get_CurrentBikes()
    {
        // Returns 0 until Set_CurrentBikes is first called.
        return PlayerPrefs.GetInt("Current_Bike");
    }
    public void Set_CurrentBikes(int index)
    {
        PlayerPrefs.SetInt("Current_Bike", index);
    }
    public int Get_CurrentTheme()
    {
        return PlayerPrefs.GetInt("Current_Theme");
    }
    public void Set_CurrentTheme(int index)
    {
        PlayerPrefs.SetInt("Current_Theme", index);
    }
    #endregion
}
