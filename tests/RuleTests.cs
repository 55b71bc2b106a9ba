/*
 * Checks the conditions the jobs depend on: input ignored before Start or during pause, merging
 * only after Start and between matching tags, the wall's two branches, first-clear and
 * unrated-only rules, saved stars on menu buttons, dialogue blocking and the touch phases reported
 * by Utility.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void ObstaclesIgnoreTapsBeforeTheStartAndWhilePaused()
    {
        Load("Level1");
        // Before Start, and again while paused, the tap on a Block must leave both Blocks showing.
        Tap(0, 1);
        Assert.Equal(2, Showing("Block").Length);
        Press("Start");
        Engine.Run(1);
        Press("Pause");
        Tap(0, 1);
        Assert.Equal(2, Showing("Block").Length);
    }

    [Fact]
    public void BallsMergeOnlyAfterTheStartAndWithTheirOwnTag()
    {
        Load("Level1");
        // Removing a Block before Start still leaves both balls in Level, so merging waits for the
        // start.
        Object.Destroy(Showing("Block")[0]);
        Engine.Run(1);
        Assert.Equal(2, Obj("Level").transform.childCount);
        Begin("Level1");
        // Retagging one red ball gives the pair different tags, so they must not merge.
        Showing("Red")[1].tag = "blueBall";
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(2, Obj("Level").transform.childCount);
    }

    [Fact]
    public void TheWallAnswersAfterTheStartAndOnlyARedBallWallShowsTheDialogue()
    {
        Load("Level2");
        Tap(2, 1);
        Assert.DoesNotContain("ara hay", log.ToString());
        Begin("Level2");
        // With ifRedBall false the wall logs its message but neither shows the dialogue nor goes
        // away.
        Obj("Wall").GetComponent<WallDestroy>().ifRedBall = false;
        Tap(2, 1);
        Assert.Contains("ara hay", log.ToString());
        Assert.Null(GameObject.Find("BallDialogue"));
        Assert.NotNull(GameObject.Find("Wall"));
    }

    [Fact]
    public void OnlyAFirstClearRaisesLevelLockAndOnlyAnUnratedGameAsks()
    {
        PlayerPrefs.SetInt("LevelLock", 2);
        Begin("Level1");
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        // When LevelLock is already past this level only one completion event is logged instead of
        // the two seen on a first clear.
        Assert.Single(Regex.Matches(log.ToString(), "LevelComplete_1"));
        Assert.Contains("Ad shown", log.ToString());
        PlayerPrefs.SetInt("LevelLock", 0);
        // A saved RateUs means no prompt, even though LevelLock still rises from 0 to 2.
        PlayerPrefs.SetInt("RateUs", 1);
        Begin("Level1");
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        Assert.Null(GameObject.Find("RatePrompt"));
        Assert.False(TerminateScene.isRatus);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void AnUnlockedLevelButtonShowsItsSavedStars(int stars)
    {
        PlayerPrefs.SetInt("LevelLock", 2);
        PlayerPrefs.SetInt("Level2", stars);
        Load("MainMenu");
        var button = Obj("Level2").transform;
        Assert.True(button.GetChild(0).GetComponent<Text>().enabled);
        Assert.False(button.GetChild(1).GetComponent<Image>().enabled);
        // Star i shows exactly when i is below the saved count; for stars 2, children 0 and 1 are
        // active and child 2 is hidden.
        for (int i = 0; i < 3; i++) Assert.Equal(i < stars, button.GetChild(5).GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void AnOpenDialogueBlocksNextButNotRestart()
    {
        Load("Level1");
        var level = Obj("Level");
        Obj("Completed").SetActive(true);
        // The start dialogue is still open before Start, so Next must leave the level in place.
        Press("Next");
        Assert.True(level);
        Obj("Failed").SetActive(true);
        Engine.Frame();
        Press("Retry");
        Assert.False(level);
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void UtilitySeesPressHoldReleaseAndNothing()
    {
        Load("Treatment");
        var blade = Obj("Blade").GetComponent<Collider2D>();
        Input.Press(-3, -3);
        // Began appears on the pressed frame, and only then does isClicked_2D report the enabled
        // collider.
        Assert.Equal(TouchPhase.Began, Utility.getTouched_Phase2D(0));
        Assert.True(Utility.isClicked_2D(blade));
        blade.enabled = false;
        Assert.False(Utility.isClicked_2D(blade));
        blade.enabled = true;
        Engine.Frame();
        // One frame later the held touch reads Moved, and isClicked_2D turns false.
        Assert.Equal(TouchPhase.Moved, Utility.getTouched_Phase2D(0));
        Assert.True(Utility.isTouched());
        Assert.False(Utility.isClicked_2D(blade));
        Input.Release();
        Assert.Equal(TouchPhase.Ended, Utility.getTouched_Phase2D(0));
        Assert.True(Utility.isTouched());
        Engine.Frame();
        // Ended lasts until the next frame, after which the phase reads Canceled and isTouched
        // turns false.
        Assert.Equal(TouchPhase.Canceled, Utility.getTouched_Phase2D(0));
        Assert.False(Utility.isTouched());
    }
}
