/*
 * Xunit theories and facts that drive the game through scripted Play steps (rides, waits, touches,
 * presses and clicks by name) and check what ends up in PlayerPrefs, in static GameController and
 * AdManager fields and in the timer colours. Each test starts from a new Play, sometimes seeded
 * with PlayerPrefs pairs or a setup action. The steps of one test run in order and share those
 * saved values, so a later step sees what an earlier ride stored.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests
{
    /// <summary>
    /// A ride of 10 seconds earns 3 stars, 13.5 earns 2 and 16 earns 1.
    /// </summary>
    [Theory]
    [InlineData("wait 10", 3)]
    [InlineData("wait 13.5", 2)]
    [InlineData("wait 16", 1)]
    public void Stars_EarnedByTheLevelsLimits_NeverLowered(string ride, int stars)
    {
        Play p = new Play().Ride(1).Do(ride, "touch Player Finish1");
        float time = PlayerPrefs.GetFloat("Level0CompletedTime");
        Assert.Equal(stars, PlayerPrefs.GetInt("Level0CompletedStar"));

        // The second, 20-second ride would earn fewer stars than the first, yet the saved stars
        // and time stay unchanged; RACESPLAYED still counts both rides.
        p.Do("wait 2.5", "leave Player Finish1").Ride(1).Do("wait 20", "touch Player Finish1");
        Assert.Equal(stars, PlayerPrefs.GetInt("Level0CompletedStar"));
        Assert.Equal(time, PlayerPrefs.GetFloat("Level0CompletedTime"));
        Assert.Equal(2, PlayerPrefs.GetInt("RACESPLAYED"));
    }

    [Theory]
    [InlineData(0, "")]
    [InlineData(1, "  GoalStar\n    GoalStars: 2\n  GoalTime: 28:00\n")]
    [InlineData(2, "  GoalStar\n    GoalStars: 3\n  GoalTime: 25:00\n")]
    [InlineData(3, "  BestTime: Best Time 26:50\n")]
    public void Goals_FollowTheSavedStars(int saved, string shown)
    {
        // Level 5 is seeded with a best time of 26.5 and the given star count. With 0 stars no
        // goal is shown, with 1 the goal is 2 stars under 28:00, with 2 it is 3 stars under 25:00,
        // and with 3 the best time appears as 26:50.
        Play p = new Play(true, () => PlayerPrefs.SetFloat("Level5CompletedTime", 26.5f), ("Level5CompletedStar", saved));
        p.Do("click LevelManager.ChooseLevel 5", "click GameController.ResetLevels");
        string screen = p.Show();
        // The goal text must sit exactly between the hundredths line and the camera entry, so its
        // position is checked as well.
        Assert.Contains("Hundredths: :00\n" + shown + "camera", screen);
    }

    [Fact]
    public void Clock_TurnsRedPastTheFirstLimitWithOneStar_AndBehindTheSavedTimeWithMore()
    {
        // With one star on level 7, the level 8 clock is still its default colour at 27 seconds
        // and red by 29, on both the timer and the seconds text.
        Play p = new Play(true, ("Level7CompletedStar", 1), ("Level5CompletedStar", 3)).Ride(8).Do("wait 27");
        Assert.Equal(TimeManager.instance.DefultColor, TimeManager.instance.Timer.color);
        p.Do("wait 2");
        Assert.Equal(Color.red, TimeManager.instance.Timer.color);
        Assert.Equal(Color.red, TimeManager.instance.timesec.color);

        // Returning to the menu restores the default colour. Level 0 with 2 stars and a saved time
        // of 12 is still default at 9 seconds and red at 10.5.
        p.Do("click GameController.SetPause", "click GameController.SetMenuFromPause", "wait 2.5");
        Assert.Equal(TimeManager.instance.DefultColor, TimeManager.instance.Timer.color);
        PlayerPrefs.SetInt("Level0CompletedStar", 2);
        PlayerPrefs.SetFloat("Level0CompletedTime", 12f);
        p.Ride(1).Do("wait 9");
        Assert.Equal(TimeManager.instance.DefultColor, TimeManager.instance.Timer.color);
        p.Do("wait 1.5");
        Assert.Equal(Color.red, TimeManager.instance.Timer.color);
    }

    [Fact]
    public void Shop_AnOwnedChoiceBuysAnotherLockedOne_ChargedOnce()
    {
        // Choosing the already-owned index 1 still buys another locked item: a theme in 2..7 for
        // 300 (800 to 500), then a bike in 2..13 for 500 (500 to 0).
        Play p = new Play(true, ("GEMS", 800), ("THEME_PURCHASED_1", 1), ("BIKE_PURCHASED_1", 1));
        p.Do("click GameController.SetShop", "wait 0.2", "click TabManager.RoadProcess", "wait 0.2", "click ThemesShopManager.PurchaseTheme 1");
        int theme = PlayerPrefs.GetInt("Current_Theme");
        Assert.InRange(theme, 2, 7);
        Assert.Equal(1, PlayerPrefs.GetInt("THEME_PURCHASED_" + theme));
        Assert.Equal(500, PlayerPrefs.GetInt("GEMS"));

        p.Do("click TabManager.BikeProcess", "click BikesShopManager.PurchaseBike 1");
        int bike = PlayerPrefs.GetInt("Current_Bike");
        Assert.InRange(bike, 2, 13);
        Assert.Equal(1, PlayerPrefs.GetInt("BIKE_PURCHASED_" + bike));
        Assert.Equal(0, PlayerPrefs.GetInt("GEMS"));
    }

    [Fact]
    public void Shop_WithEverythingOwned_BuysNothingAndOffersNoBonus()
    {
        Play p = new Play(true, () =>
        {
            // Marks all 13 bikes and all 7 themes as owned, so no purchase can happen, the gems
            // stay at 800 and the bonus button stays hidden.
            for (int i = 1; i < 14; i++) PlayerPrefs.SetInt("BIKE_PURCHASED_" + i, 1);
            for (int i = 1; i < 8; i++) PlayerPrefs.SetInt("THEME_PURCHASED_" + i, 1);
        }, ("GEMS", 800));
        p.DoInTime("click GameController.SetShop", "wait 0.2", "click BikesShopManager.GetReward", "click BikesShopManager.PurchaseBike 3",
            "click BikesShopManager.TryPurchaseBike", "click TabManager.RoadProcess", "wait 0.2", "click ThemesShopManager.PurchaseTheme 3",
            "click ThemesShopManager.TryPurchaseTheme", "wait 0.3");
        Assert.False(Play.Find("BonusButton").activeSelf);
        Assert.Equal(800, PlayerPrefs.GetInt("GEMS"));
    }

    [Fact]
    public void Score_FallsBackToZeroWhenTheRiderIsBackAtTheStart()
    {
        // Two seconds of pressing raise the score. Resetting returns it to 0 while bestScore keeps
        // its value.
        Play p = new Play().Ride(1).Do("press", "wait 2");
        Assert.True(GameController.SCORE > 0);
        p.Do("click GameController.ResetPlayerAndRoad", "wait 0.02");
        Assert.Equal(0, GameController.SCORE);
        Assert.True(GameController.bestScore > 0);
    }

    [Fact]
    public void Death_OnlyInGame_AndOnlyOnce()
    {
        // Touching an enemy after the finish leaves the state LEVELCLEAR and the player active.
        Play p = new Play().Ride(1).Do("touch Player Finish1", "touch WheelFront Enemy1", "wait 0.1");
        Assert.Equal(GameController.GameState.LEVELCLEAR, GameController.gameState);
        Assert.True(Play.Find("Player").activeSelf);

        // A second death on the same ride counts only once, so gameoverCounter is 1.
        p.Ride(2).Do("touch WheelFront Enemy2", "click PlayerController.Die", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("RACESPLAYED"));
        Assert.Equal(1, AdManager.gameoverCounter);
    }
}
