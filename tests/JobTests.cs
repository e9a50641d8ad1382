using UnityEngine;
using Xunit;

/// <summary>One short test a job, through the scene and the host's commands.</summary>
public class JobTests
{
    [Fact]
    public void Launch_FirstStartOpensTheTutorial_LaterStartsTheMenuWithAFact()
    {
        Play first = new Play(tutorialDone: false);
        Assert.Contains("== Tutorial ==\n  Hint: Press the screen to throttle !", first.Show());
        Assert.Equal(0, Time.timeScale);

        Play later = new Play(true, ("GEMS", 40), ("BESTSCORE", 12));
        string screen = later.Show();
        Assert.Contains("== Menu ==", screen);
        Assert.Contains("Best: 12", screen);
        Assert.Contains("  Gems: 40", screen);
        Assert.DoesNotContain("FunnyFact: \n", screen);
    }
}
