/*
 * Plays the game end to end in xUnit facts. Each fact builds a Play, optionally with the tutorial
 * not yet done, a setup action and int PlayerPrefs pairs, then feeds it command strings such as
 * press, release, wait, touch, leave, click, slide and key. Ride and Do return the same Play, so a
 * level start and its commands chain. Results are read from the screen text of Show, from objects
 * found by Play.Find or Play.Text, and from static state such as Time.timeScale, GameController
 * fields and PlayerPrefs. PlayerPrefs lives in one file in the working directory, so all facts
 * share it, and xUnit runs the facts of one class one after another.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

/// <summary>One short test a job, through the example's scene and the host's commands.</summary>
public class JobTests
{
    [Fact]
    public void Launch_FirstStartOpensTheTutorial_LaterStartsTheMenuWithAFact()
    {
        // A first launch shows the tutorial's first hint and holds time at scale 0 until the
        // player acts.
        Play first = new Play(tutorialDone: false);
        Assert.Contains("== Tutorial ==\n  Hint: Press the screen to throttle !", first.Show());
        Assert.Equal(0, Time.timeScale);

        // Ints go in as pairs, but the float volume needs the setup action; the saved 0.4 reaches
        // the explode sound while music, with no saved value, stays at 1.
        Play later = new Play(true, () => PlayerPrefs.SetFloat("setSoundVolume", 0.4f), ("GEMS", 40), ("BESTSCORE", 12));
        string screen = later.Show();
        Assert.Contains("== Menu ==\n  Score: 0\n  Best: 12\n  Gems: 40\n  FunnyFact: ", screen);
        // The fact line must carry text, not end right after its label.
        Assert.DoesNotContain("FunnyFact: \n", screen);
        Assert.Equal(0.4f, Play.Find("ExplodeSound").GetComponent<AudioSource>().volume);
        Assert.Equal(1f, Play.Find("Music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void Tutorial_TapThrottleTakeOffFlipAndFinalTap_EndsInTheMenu()
    {
        Play p = new Play(tutorialDone: false);
        // A press and release passes the first hint and leaves time running at scale 1.3.
        p.Do("press", "release");
        Assert.Equal(1.3f, Time.timeScale);
        // With both wheels touching Level1Road and the screen held, half a second carries the
        // player past x = 1.
        p.Do("touch WheelBack Level1Road", "touch WheelFront Level1Road", "press", "wait 0.5");
        Assert.True(Play.Find("Player").transform.position.x > 1);
        // Taking both wheels off the road brings the flip hint and freezes time again.
        p.Do("leave WheelBack Level1Road", "leave WheelFront Level1Road", "wait 0.1");
        Assert.Contains("Hint: Press the screen in air to flip !", p.Show());
        Assert.Equal(0, Time.timeScale);

        // Releasing and pressing in the air flips once, counted in TOTALFLIPS, and brings the last
        // hint.
        p.Do("release", "press", "wait 1");
        Assert.Contains("Hint: Now, you know how to play !  Have Fun !", p.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("TOTALFLIPS"));

        // The final tap starts a fade: half a second later BlackScreen is over half opaque and
        // FIRSTLAUNCH is 1, and two more seconds end in the menu with the player shown.
        p.Do("release", "press", "release", "wait 0.5");
        Assert.True(Play.Find("BlackScreen").GetComponent<Image>().color.a > 0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("FIRSTLAUNCH"));
        p.Do("wait 2");
        Assert.Contains("== Menu ==", p.Show());
        Assert.True(Play.Find("Player").activeSelf);
    }

    [Fact]
    public void LevelSelect_ShowsSavedStarsAndTimes_AndPagesSlide()
    {
        // Level 1 is saved as done in 33.5 with 2 stars; LevelCard2 shows it as Time: 33:50 with
        // two stars, and the other cards show nothing.
        Play p = new Play(true, () => PlayerPrefs.SetFloat("Level1CompletedTime", 33.5f), ("IsLevel1Completed", 1), ("Level1CompletedStar", 2));
        p.Do("click GameController.SetLevels");
        Assert.Contains("== Levels ==\n  LevelPanel\n    LevelCard1\n    LevelCard2\n      Time: 33:50\n      Star1\n      Star2\n    LevelCard3\n", p.Show());

        RectTransform panel = Play.Find("LevelPanel").GetComponent<RectTransform>();
        // Two left slides with a full wait end at anchored x = 68, and a third left followed by
        // one right returns to the same 68.
        p.Do("click LevelPanel.LeftProcess", "click LevelPanel.LeftProcess", "wait 1.5");
        Assert.Equal(68, panel.anchoredPosition.x, 2);
        p.Do("click LevelPanel.LeftProcess", "wait 1.5", "click LevelPanel.RightProcess", "wait 1.5");
        Assert.Equal(68, panel.anchoredPosition.x, 2);

        // Turning the panel off and on 0.3 seconds into a slide leaves it at x = 1152; after 0.3
        // seconds of the next slide x must still be at least 20 below 2224.
        p.Do("click LevelPanel.LeftProcess", "wait 0.3");
        panel.gameObject.SetActive(false);
        panel.gameObject.SetActive(true);
        Assert.Equal(1152, panel.anchoredPosition.x, 2);
        p.Do("click LevelPanel.LeftProcess", "wait 0.3");
        Assert.True(panel.anchoredPosition.x < 2224 - 20, "a slide after a cut one is not shortened");

        // LevelMovement moves LevelRow, a separate transform, to x = 8.15 within 1.2 seconds.
        p.Do("click LevelMovement.LeftMovement", "wait 1.2");
        Assert.Equal(8.15f, Play.Find("LevelRow").transform.position.x, 3);
    }

    [Fact]
    public void StartLevel_ShowsTheGoal_TurnsOnOneLevelInTheTheme_AndResetsIt()
    {
        // With theme 3 current and level 4 done with one star, card 4 turns on only Level5 of
        // Level1 to Level10, its road tinted (0.2, 0.3, 0.8, 0.5).
        Play p = new Play(true, ("Level4CompletedStar", 1), ("Current_Theme", 3), ("IsLevel4Completed", 1));
        p.Do("click GameController.SetLevels", "click LevelManager.ChooseLevel 4");
        string game = "\n  GoalStar\n    GoalStars: 2\n  GoalTime: 27:00\n";
        Assert.Equal(new[] { "Level5" }, Enumerable.Range(1, 10).Select(n => Play.Find("Level" + n)).Where(l => l.activeSelf).Select(l => l.name));
        Assert.Equal(new Color(0.2f, 0.3f, 0.8f, 0.5f), Play.Find("Level5Road").GetComponent<SpriteRenderer>().color);

        // ResetLevels enters GAME with the goal of 2 stars and 27:00, shows Breck5 with bike
        // friction 3, and a second later hides Breck5.
        p.Do("click GameController.ResetLevels");
        Assert.Contains(game, p.Show());
        Assert.Equal(GameController.GameState.GAME, GameController.gameState);
        Assert.True(Play.Find("Breck5").activeSelf);
        Assert.Equal(3f, GameController.instance.BikeFraction.friction);
        p.Do("wait 1");
        Assert.False(Play.Find("Breck5").activeSelf);
    }

    [Fact]
    public void Ride_HoldingTheScreenDrivesScoresAndTheCameraFollows()
    {
        Play p = new Play().Ride(1).Do("press", "wait 2");
        string screen = p.Show();
        // The score follows the 9-character prefix "  Score: ", so the line "  Score: 14" gives
        // 14.
        int score = int.Parse(screen.Split('\n').First(l => l.StartsWith("  Score: ")).Substring(9));
        Assert.True(score > 5, screen);
        // While driving, the camera trails the player by at most half a unit and its size has
        // grown past 5.
        Assert.InRange(Camera.main.transform.position.x, Play.Find("Player").transform.position.x - 0.5f, Play.Find("Player").transform.position.x);
        Assert.True(Camera.main.orthographicSize > 5);
        Assert.Equal("01", Play.Text("Game", "Seconds"));

        // After release the bike slows: from one second on it moves less than half a unit in three
        // seconds.
        p.Do("release", "wait 1");
        float stopped = Play.Find("Player").transform.position.x;
        p.Do("wait 3");
        Assert.True(Play.Find("Player").transform.position.x - stopped < 0.5f);

        // Leaving the road with both wheels and pressing starts a flip, counted within 0.6
        // seconds.
        p.Do("leave WheelBack Level1Road", "leave WheelFront Level1Road", "press");
        float clock = TimeManager.instance.finalTime;
        p.Do("wait 0.6");
        Assert.Equal(1, PlayerPrefs.GetInt("TOTALFLIPS"));
        // The range is clock + 39 × 0.02 minus 0.55 to 0.45, so clock + 0.78 gives clock + 0.23 up
        // to clock + 0.33.
        Assert.InRange(TimeManager.instance.finalTime, clock + 39 * 0.02f - 0.55f, clock + 39 * 0.02f - 0.45f);
        Assert.True(Play.Find("FlipSound").GetComponent<AudioSource>().isPlaying);

        // Hitting Enemy1 with the front wheel ends the ride, and two seconds later the menu shows
        // this run's score as the best.
        p.Do("touch WheelFront Enemy1", "wait 2");
        Assert.Contains("Best: " + GameController.SCORE, p.Show());
    }

    [Fact]
    public void Gems_ATouchedGemHidesSoundsCountsAndIsSaved()
    {
        // Touching Gem1_1 hides its sprite, plays GemSound and raises the saved 5 gems to 6 on
        // screen and in PlayerPrefs.
        Play p = new Play(true, ("GEMS", 5)).Ride(1).Do("touch Player Gem1_1", "wait 0.1");
        GameObject gem = Play.Find("Gem1_1");
        Assert.False(gem.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Play.Find("GemSound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("6", Play.Text("Game", "Gems"));
        Assert.Equal(6, PlayerPrefs.GetInt("GEMS"));
        // Leaving and touching the same gem again adds nothing: the count stays 6 and the gem is
        // turned off.
        p.Do("leave Player Gem1_1", "touch Player Gem1_1", "wait 2");
        Assert.False(gem.activeSelf);
        Assert.Equal(6, GameController.GEMS);
    }

    [Fact]
    public void Death_EnemyContactEndsTheRideAndTheMenuReturnsWithItsPhoto()
    {
        // On level 3 a gem and then enemy contact kill the player; the death saves RACESPLAYED,
        // TOTALGEMS for the one gem and TOTALSCORE equal to this run's score.
        Play p = new Play().Ride(3).Do("press", "wait 1", "touch Player Gem3_1", "touch WheelFront Enemy3", "wait 0.1");
        Assert.False(Play.Find("Player").activeSelf);
        Assert.Equal(GameController.GameState.DEAD, GameController.gameState);
        Assert.True(Play.Find("ExplodeSound").GetComponent<AudioSource>().isPlaying);
        Assert.True(Play.Find("Explosion2").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("RACESPLAYED"));
        Assert.Equal(1, PlayerPrefs.GetInt("TOTALGEMS"));
        Assert.Equal(GameController.SCORE, PlayerPrefs.GetInt("TOTALSCORE"));

        // 1.5 seconds after death the menu is back with the player shown, both ScreenShot and the
        // sharing image set to the Level3 sprite, and the banner shown.
        p.Do("wait 1.5");
        Assert.Contains("== Menu ==", p.Show());
        Assert.True(Play.Find("Player").activeSelf);
        Assert.False(PlayerController.isDead);
        Assert.Equal("Level3", Play.Find("ScreenShot").GetComponent<Image>().sprite.name);
        Assert.Equal("Level3", GeneralSharing.instance.MyImage.name);
        Assert.True(GoogleMobileAdsDemoScript.instance.bannerShown);
    }

    [Fact]
    public void LevelClear_SavesCompletionTimeAndStars_ThenNextLevel()
    {
        // Finishing the Level2 object saves under the Level1 keys, the same one-off shift as card
        // 4 turning on Level5; a clear after 5 seconds gives 3 stars.
        Play p = new Play().Ride(2).Do("press", "wait 5", "touch Player Finish2");
        Assert.Contains("== LevelClear ==\n  Title: Level Clear", p.Show());
        Assert.Equal(1, PlayerPrefs.GetInt("IsLevel1Completed"));
        Assert.Equal(TimeManager.instance.TotalTime, PlayerPrefs.GetFloat("Level1CompletedTime"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1CompletedStar"));
        Assert.Equal(1, PlayerPrefs.GetInt("RACESPLAYED"));

        // NextLevel from the clear screen moves on to Level3 and shifts LevelPanel to -1003 - 1080
        // = -2083.
        p.Do("click GameController.NextLevel");
        Assert.Equal(LevelManager.GameLevel.Level3, LevelManager.gameLevel);
        Assert.True(Play.Find("Level3").activeSelf);
        Assert.False(Play.Find("Level2").activeSelf);
        Assert.Contains("== Game ==", p.Show());
        Assert.Equal(-1003 - 1080, Play.Find("LevelPanel").GetComponent<RectTransform>().anchoredPosition.x);
    }

    [Fact]
    public void Pause_ResumeAndMenuFromPause()
    {
        // Pausing hides the player and mutes Throttle, and resuming shows the player again at time
        // scale 1.3.
        Play p = new Play().Ride(1).Do("press", "wait 1", "click GameController.SetPause");
        Assert.Contains("== Pause ==", p.Show());
        Assert.False(Play.Find("Player").activeSelf);
        Assert.Equal(0, SoundsManager.instance.Throttle.volume);

        p.Do("click GameController.resumegame");
        Assert.Contains("== Game ==", p.Show());
        Assert.True(Play.Find("Player").activeSelf);
        Assert.Equal(1.3f, Time.timeScale);
        // Throttle is back at volume 1 on the next press.
        p.Do("release", "wait 1", "press");
        Assert.Equal(1f, SoundsManager.instance.Throttle.volume);

        // Going to the menu from pause puts the player between x = 0 and 1 and saves bestScore
        // under BESTSCORE.
        p.Do("click GameController.SetPause", "click GameController.SetMenuFromPause");
        Assert.Contains("== Menu ==", p.Show());
        Assert.InRange(Play.Find("Player").transform.position.x, 0, 1);
        Assert.Equal(GameController.bestScore, PlayerPrefs.GetInt("BESTSCORE"));
    }

    [Fact]
    public void BikeShop_BrowseBuySelectAndBonusOffer()
    {
        // With 600 gems, the shop opened and NextBike on bike 1, its card offers Tap to buy.
        Play p = new Play(true, ("GEMS", 600)).Do("click GameController.SetShop", "wait 0.2", "click BikesShopManager.NextBike", "wait 0.3");
        Assert.Contains("BuyBike\n      TapNoti: Tap to buy", p.Show());

        // Buying bike 1 takes 500 of the 600 gems, hides the card's fifth child, saves it as
        // bought and current and puts its sprite on PlayerS.
        p.Do("click BikesShopManager.PurchaseBike 1");
        Assert.False(Play.Find("Bike1").transform.GetChild(4).gameObject.activeSelf);
        Assert.Equal(100, PlayerPrefs.GetInt("GEMS"));
        Assert.Equal(1, PlayerPrefs.GetInt("BIKE_PURCHASED_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Current_Bike"));
        Assert.Equal("bike1", Play.Find("PlayerS").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, StatsManager.unlockedBikes);

        // With 100 gems left, buying bike 2 fails: CoinsNoti stands in for TapNoti for under four
        // seconds and the fifth child stays on.
        p.Do("click BikesShopManager.PurchaseBike 2", "wait 0.1");
        Assert.True(Play.Find("CoinsNoti").activeSelf);
        Assert.False(Play.Find("TapNoti").activeSelf);
        Assert.True(Play.Find("Bike2").transform.GetChild(4).gameObject.activeSelf);
        p.Do("wait 4");
        Assert.False(Play.Find("CoinsNoti").activeSelf);
        Assert.True(Play.Find("TapNoti").activeSelf);

        // Clicking a bought bike's picture selects it and saves Current_Bike.
        p.Do("click BikesShopManager.PrevBike", "click Bike0/Picture");
        Assert.Equal(0, PlayerPrefs.GetInt("Current_Bike"));
        Assert.True(Play.Find("Selected").activeSelf);
        p.Do("click Bike1/Picture");
        Assert.Equal(1, PlayerPrefs.GetInt("Current_Bike"));
        Assert.Equal("bike1", Play.Find("PlayerS").GetComponent<SpriteRenderer>().sprite.name);

        p.Do("click BikesShopManager.GetReward", "wait 0.3");
        Assert.True(Play.Find("BonusButton").activeSelf);
        Assert.True(Play.Find("Bike" + BikesShopManager.currentBike).transform.GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void ThemeShop_TabsBrowseBuyAndSelect()
    {
        // RoadProcess switches to the theme tab: the bike screen hides and theme paging appears.
        Play p = new Play(true, ("GEMS", 400)).Do("click GameController.SetShop", "wait 0.2", "click TabManager.RoadProcess", "wait 0.2");
        Assert.False(Play.Find("BikePurchaseScreen").activeSelf);
        Assert.True(Play.Find("NextTheme").activeSelf);
        p.Do("click ThemesShopManager.NextThemes", "wait 0.3");
        Assert.Contains("BuyTheme\n      TapNoti: Tap to buy", p.Show());

        // Buying theme 1 takes 300 of 400 gems, marks Theme1 yellow and Theme0 white, saves it as
        // bought and current and recolours Level1Road to (0.8, 0.2, 0.2, 1).
        p.Do("click ThemesShopManager.PurchaseTheme 1");
        Image theme = Play.Find("Theme1").GetComponent<Image>();
        Assert.False(theme.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(1f, theme.transform.GetChild(0).GetComponent<Image>().color.a);
        Assert.Equal(Color.yellow, theme.color);
        Assert.Equal(Color.white, Play.Find("Theme0").GetComponent<Image>().color);
        Assert.Equal(100, PlayerPrefs.GetInt("GEMS"));
        Assert.Equal(1, PlayerPrefs.GetInt("Current_Theme"));
        Assert.Equal(1, PlayerPrefs.GetInt("THEME_PURCHASED_1"));
        Assert.Equal(new Color(0.8f, 0.2f, 0.2f, 1f), Play.Find("Level1Road").GetComponent<SpriteRenderer>().color);

        // Clicking an owned theme selects it again.
        p.Do("click Theme0");
        Assert.Equal(0, PlayerPrefs.GetInt("Current_Theme"));
        Assert.Equal(Color.yellow, Play.Find("Theme0").GetComponent<Image>().color);
    }

    [Fact]
    public void Stats_ShowTheSavedCounters()
    {
        // Seven unlocked bikes show as 50.0% and one unlocked theme as 25.0%, and BikeFill matches
        // the 0.5.
        Play p = new Play(true, ("RACESPLAYED", 3), ("TOTALSCORE", 90), ("AVERAGESCORE", 30), ("TOTALGEMS", 7),
            ("TOTALFLIPS", 4), ("UNLOCKEDBIKES", 7), ("UNLOCKEDTHEMES", 1), ("GEMS", 2));
        p.Do("click GameController.SetStats");
        Assert.Contains("== Stats ==\n  Gems: 2\n  UnlockedBikes: 50.0%\n  UnlockedThemes: 25.0%\n  RacesPlayed: 3\n"
            + "  TotalScore: 90\n  AverageScore: 30\n  TotalGems: 7\n  TotalFlips: 4\n", p.Show());
        Assert.Equal(0.5f, Play.Find("BikeFill").GetComponent<Image>().fillAmount);
    }

    [Fact]
    public void Settings_SlidersSavedPopupsRateUsOnceAndStoreLinks()
    {
        // Slider values reach the sounds and music and are saved as floats at once.
        Play p = new Play(true, ("GEMS", 10)).Do("click GameController.SetSettings", "slide SoundSlider 0.3", "slide MusicSlider 0.6");
        Assert.Equal(0.3f, Play.Find("FlipSound").GetComponent<AudioSource>().volume);
        Assert.Equal(0.6f, Play.Find("Music").GetComponent<AudioSource>().volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("setSoundVolume"));
        Assert.Equal(0.6f, PlayerPrefs.GetFloat("setMusicVolume"));

        p.Do("click SettingScreen.OpenPopUps 2");
        Assert.True(Play.Find("RateUs").activeSelf);
        // Rating gives 100 gems once, 10 to 110, and reopening popup 2 shows Rated instead of
        // RateUs.
        p.Do("click SettingScreen.RateUS", "click SettingScreen.OpenPopUps 0", "click SettingScreen.OpenPopUps 2");
        Assert.False(Play.Find("RateUs").activeSelf);
        Assert.True(Play.Find("Rated").activeSelf);
        Assert.Equal(110, PlayerPrefs.GetInt("GEMS"));
        Assert.Equal("110", Play.Text("Menu", "Gems"));

        p.Do("click SettingScreen.OpenPopUp2 1");
        Assert.True(Play.Find("Help").activeSelf);
        Assert.False(Play.Find("About").activeSelf);
        // Kids opens the store page, which here only prints its address to the output.
        p.Do("click SettingScreen.Kids");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.fennebex.smartkids&hl=en", p.output.ToString());
    }

    [Fact]
    public void EndlessRoad_BuiltOnceTheTutorialIsDone_GrowsAndResets()
    {
        // Before the tutorial is done ChunkManager holds one child; afterwards it holds three, the
        // last between x 55 and 70.
        Play before = new Play(tutorialDone: false);
        Assert.Equal(1, Play.Find("ChunkManager").transform.childCount);

        Play p = new Play();
        Transform road = Play.Find("ChunkManager").transform;
        Assert.Equal(3, road.childCount);
        float last = road.GetChild(2).position.x;
        Assert.InRange(last, 55, 70);

        // Four seconds of driving adds chunks; ResetRoad from the menu brings back the three
        // starting chunks, StartChunk first, within one 0.02 wait.
        p.Ride(1).Do("press", "wait 4");
        Assert.True(road.childCount > 3);
        p.Do("click GameController.SetPause", "click GameController.SetMenuFromPause", "click ChunkManager.ResetRoad", "wait 0.02");
        Assert.Equal(3, road.childCount);
        Assert.Equal("StartChunk", road.GetChild(0).name);
    }

    [Fact]
    public void LevelPieces_MoveTurnAndResetWhereTheirTweensAim()
    {
        // Level9Enemy4 reaches y -1.443 after 1.45 seconds, and a touched Level9Circle2 turns to
        // 16.2 degrees.
        Play p = new Play().Ride(9).Do("wait 1.45");
        Assert.Equal(-1.443f, Play.Find("Level9Enemy4").transform.position.y, 3);
        p.Do("touch Player Level9Circle2", "wait 2.5");
        Assert.Equal(16.2f, Play.Find("Level9Circle2").transform.eulerAngles.z, 2);
        // ResetCurrentValue shows Breck9 for about a second and turns Circle2 to 346.03 degrees,
        // that is -13.97.
        p.Do("click GameController.ResetCurrentValue");
        Assert.True(Play.Find("Breck9").activeSelf);
        p.Do("wait 1");
        Assert.Equal(346.03f, Play.Find("Level9Circle2").transform.eulerAngles.z, 2);
        Assert.False(Play.Find("Breck9").activeSelf);

        // Touching Level10Road23 makes its body dynamic, and Level10Enemy1 turns to 294.408
        // degrees.
        p.Ride(10).Do("touch Player Level10Road23", "wait 1.5");
        Assert.Equal(RigidbodyType2D.Dynamic, Play.Find("Level10Road23").GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(294.408f, Play.Find("Level10Enemy1").transform.eulerAngles.z, 2);

        // Touching Track6 turns off Track7's collider until ResetLevels.
        p.Ride(5).Do("touch Player Track6");
        Assert.False(Play.Find("Track7").GetComponent<BoxCollider2D>().enabled);
        p.Do("click GameController.ResetLevels", "wait 0.3");
        Assert.True(Play.Find("Track7").GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(179.393f, Play.Find("Level5Rotator1").transform.eulerAngles.z, 2);

        // Level7Road2 carries the player: it becomes the player's parent while moving to y -0.218.
        p.Ride(7).Do("touch Player Level7Road2", "wait 2");
        Assert.Equal(-0.218f, Play.Find("Level7Road2").transform.position.y, 3);
        Assert.Equal("Level7Road2", Play.Find("Player").transform.parent.name);
    }

    [Fact]
    public void Analytics_StartAndButtonsWriteEvents()
    {
        // Start logs a fixed user id; the score button posts the saved best of 12 and the level-up
        // button fixed values.
        Play p = new Play(true, ("BESTSCORE", 12));
        Assert.Contains("[analytics] user id uber_user_510", p.log.ToString());
        p.Do("click UIHandler.AnalyticsScore", "click UIHandler.AnalyticsLevelUp");
        Assert.Contains("Logging a post-score event.\n[analytics] event post_score score=12", p.log.ToString());
        Assert.Contains("[analytics] event level_up level=5 character=mrspoon hit_accuracy=3.14", p.log.ToString());
    }

    [Fact]
    public void Share_Screens_AndEscapeQuits()
    {
        // ActiveScreen 2 shows Page2 and hides Page0, and choosing it again keeps Page2 on.
        Play p = new Play().Do("click MyScript.ActiveScreen 2");
        Assert.True(Play.Find("Page2").activeSelf);
        Assert.False(Play.Find("Page0").activeSelf);
        p.Do("click MyScript.ActiveScreen 2");
        Assert.True(Play.Find("Page2").activeSelf);

        // GetPhoto shows ScreenShot and sets the sharing image to the current level's sprite, here
        // Level1.
        p.Do("click Sharing.GetPhoto");
        Assert.True(Play.Find("ScreenShot").activeSelf);
        Assert.Equal("Level1", GeneralSharing.instance.MyImage.name);

        // Escape ends in the host's quit flag.
        p.Do("key escape");
        Assert.True(p.host.quit);
    }

    [Fact]
    public void TooltipAndAccordion()
    {
        new Play();
        GameObject tooltip = Play.Find("Tooltip");
        Assert.False(tooltip.activeSelf);
        BoundTooltipItem item = BoundTooltipItem.Instance;
        // The tooltip sits at the position plus the offset: y 50 + (-20) = 30.
        item.ToolTipOffset = new Vector3(10, -20, 0);
        item.ShowTooltip("Jump!", new Vector3(100, 50, 0));
        Assert.True(tooltip.activeSelf);
        Assert.Equal("Jump!", item.TooltipText.text);
        Assert.Equal(30, tooltip.transform.position.y);
        item.HideTooltip();
        Assert.False(item.IsActive);

        // The Accordion has a ToggleGroup on its object and a 0.3 second transition.
        Accordion accordion = Play.Find("Accordion").GetComponent<Accordion>();
        Assert.NotNull(accordion.GetComponent<ToggleGroup>());
        Assert.Equal(0.3f, accordion.transitionDuration);
    }

    [Fact]
    public void AdManager_CountsGameOversAndStartsAgainAtItsLimit()
    {
        Play p = new Play();
        // Two game overs count 1 and 2, and the third sets the counter back to 0, so its limit is
        // three.
        for (int i = 1; i <= 2; i++)
        {
            p.Ride(1).Do("touch WheelFront Enemy1", "wait 0.1");
            Assert.Equal(i, AdManager.gameoverCounter);
            p.Do("wait 2");
        }
        p.Ride(1).Do("touch WheelFront Enemy1", "wait 0.1");
        Assert.Equal(0, AdManager.gameoverCounter);
    }
}
