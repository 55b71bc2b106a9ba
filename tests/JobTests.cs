/*
 * Plays the example's scenes through GameTest's helpers and checks one behaviour per test, from
 * starting, merging, losing and clearing a level through the menu, music, quit and rating controls
 * to the treatment tools. Most level tests open with Begin, which loads the level, presses Start
 * and runs one second. Results are read back from scene objects, PlayerPrefs, the shared static
 * flags and the console text captured in log.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/jobs.md, through the example's scenes.
public class JobTests : GameTest
{
    [Fact]
    public void StartHidesTheDialogueRunsTheBarAndStartsASecondLater()
    {
        Load("Level1");
        var bar = Obj("LoadingBar");
        Assert.False(bar.GetComponent<Animator>().enabled);
        Press("Start");
        Assert.Null(GameObject.Find("Dialogue"));
        Assert.True(bar.GetComponent<Animator>().enabled);
        Assert.True(bar.GetComponent<AudioSource>().isPlaying);
        // The two runs bracket the start delay: the flag must still be false at 0.9 seconds and
        // true once a further 0.1 has passed.
        Engine.Run(0.9f);
        Assert.False(StartGame.started);
        Engine.Run(0.1f);
        Assert.True(StartGame.started);
    }

    [Fact]
    public void SameColouredBallsMergeIntoOnePrefabWhereTheyMet()
    {
        Begin("Level1");
        // The tap at (0,1) lands on a Block (RuleTests counts Blocks after this same tap), which
        // opens the way for the two red balls to meet.
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(0, Obj("Level").transform.childCount);
        var red = Assert.Single(Showing("Red"));
        Assert.Null(red.transform.parent);
        // The last argument is a precision of one decimal place, so any y that rounds to -1
        // passes.
        Assert.Equal(-1, red.transform.position.y, 1);
        Assert.True(Obj("Balls").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ATapDestroysTheObstacleWithItsSound()
    {
        Begin("Level1");
        // Level1 holds two Blocks, so removing the lower one at (0,-2) must leave exactly one
        // showing.
        Tap(0, -2);
        Assert.Single(Showing("Block"));
        Assert.True(Obj("bg").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheWallGoesOnlyOnceTheYellowBallsAreGone()
    {
        Begin("Level2");
        // While yellow balls remain, tapping the wall leaves it standing and shows BallDialogue,
        // which the test expects gone after two seconds.
        Tap(2, 1);
        Assert.NotNull(GameObject.Find("Wall"));
        Assert.NotNull(GameObject.Find("BallDialogue"));
        Engine.Run(2);
        Assert.Null(GameObject.Find("BallDialogue"));
        // The tap at (-2,1) is expected to clear the yellow balls, after which the same wall tap
        // removes the wall.
        Tap(-2, 1);
        Engine.Run(1);
        Tap(2, 1);
        Assert.Null(GameObject.Find("Wall"));
    }

    [Fact]
    public void AJumpPadPushesTheBallUp()
    {
        Begin("Level2");
        // Index 1 depends on the order of Engine.objects, so this picks the same yellow ball on
        // every run.
        var ball = Showing("Yellow")[1];
        Tap(-2, -2);
        Engine.Run(1.2f);
        Assert.True(ball.transform.position.y > -1);
    }

    [Fact]
    public void AFallenBallOrTheBarsEndLosesTheLevel()
    {
        Begin("Level1");
        Assert.Null(GameObject.Find("BarUp"));
        var ball = Showing("Red")[1];
        Tap(0, -2);
        Engine.Run(1);
        // With the lower Block gone the ball falls and is switched off; the log must show the ad
        // before the fail event.
        Assert.False(ball.activeSelf);
        Assert.NotNull(GameObject.Find("Failed"));
        Assert.Contains("Ad shown\nEvent LevelFail_1", log.ToString());
        Begin("Level1");
        // Begin already ran one second, so 29 more make 30 seconds without a clear, which the test
        // expects to end the bar and fail the level.
        Engine.Run(29);
        Assert.NotNull(GameObject.Find("Failed"));
    }

    [Fact]
    public void AFirstClearUnlocksTheNextLevelAndAsksForARating()
    {
        Begin("Level1");
        Tap(0, 1);
        Engine.Run(1);
        Assert.NotNull(GameObject.Find("Completed"));
        // Prefs start empty, so the first clear of Level1 must raise LevelLock to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelLock"));
        Assert.NotNull(GameObject.Find("RatePrompt"));
        Assert.True(TerminateScene.isRatus);
        // The completion event appears both before and after the ad, in that order.
        Assert.Contains("Event LevelComplete_1\nAd shown\nEvent LevelComplete_1", log.ToString());
    }

    [Fact]
    public void TheBarCostsStarsAndTheClearSavesAndShowsWhatIsLeft()
    {
        Begin("Level1");
        // Begin's second plus these nine make ten seconds, by which the first star slot must
        // already be hidden.
        Engine.Run(9);
        Assert.False(Obj("Slot").transform.GetChild(0).gameObject.activeSelf);
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
        // Child 1 of Completed holds the stars; with two kept, star index 1 shows and index 2 does
        // not.
        var stars = GameObject.Find("Completed").transform.GetChild(1);
        Assert.True(stars.GetChild(1).gameObject.activeSelf);
        Assert.False(stars.GetChild(2).gameObject.activeSelf);
        Begin("Level1");
        // Twenty seconds in, a slower clear is expected not to lower the saved 2.
        Engine.Run(19);
        Tap(0, 1);
        Engine.Run(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void NextLoadsTheNextLevel()
    {
        Begin("Level1");
        Tap(0, 1);
        Engine.Run(1);
        Press("Next");
        Assert.Equal("Level2", Scene);
        Assert.False(StartGame.started);
        Press("Start");
        Engine.Run(1);
        // This tap opens BallDialogue, as in the wall test, so Next must leave the scene on Level2
        // even with Completed forced visible.
        Tap(2, 1);
        Obj("Completed").SetActive(true);
        Press("Next");
        Assert.Equal("Level2", Scene);
        Assert.True(StartGame.started);
    }

    [Fact]
    public void PauseStopsTimeUntilContinue()
    {
        Begin("Level1");
        Press("Pause");
        Assert.True(Pause.gamePause);
        Assert.Equal(0, Time.timeScale);
        // Pausing also triggers an ad, seen in the captured log.
        Assert.Contains("Ad shown", log.ToString());
        Press("Continue");
        Assert.Null(GameObject.Find("PauseBar"));
        Assert.False(Pause.gamePause);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HomeGoesToTheMenuRestartReloadsAndBackLeavesWithAnAd()
    {
        Begin("Level1");
        var level = Obj("Level");
        Press("Pause");
        Press("Restart");
        // Unity's bool conversion on a destroyed object gives false, so this proves Restart
        // reloaded the scene.
        Assert.False(level);
        // Restart and Home must both put time back to normal after the pause set it to zero.
        Assert.Equal(1, Time.timeScale);
        Press("Start");
        Engine.Run(1);
        Press("Pause");
        Press("Home");
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
        Begin("Level1");
        // Clearing the log makes the next check see only the ad that Back itself shows.
        log.GetStringBuilder().Clear();
        Press("Back");
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("Ad shown", log.ToString());
    }

    [Fact]
    public void LevelButtonsUnlockFromLevelLockAndLoadTheirLevel()
    {
        Load("MainMenu");
        // With no saved LevelLock only the first level button is enabled.
        Assert.True(Obj("Level1").GetComponent<Button>().enabled);
        Assert.False(Obj("Level2").GetComponent<Button>().enabled);
        Press("Level1");
        Assert.Equal("Level1", Scene);
        Assert.Contains("Ad shown\nEvent SceneLoaded_Level1", log.ToString());
    }

    [Fact]
    public void TheMusicButtonSwitchesSpritePlaybackAndEverySound()
    {
        Load("MainMenu");
        Press("Music");
        Assert.False(AppController.isMusic);
        Assert.Equal("MusicOff", Obj("Music").GetComponent<Image>().sprite.name);
        Assert.False(Obj("Music").GetComponent<AudioSource>().isPlaying);
        // Reloading the menu shows the off state survives a scene load, since isMusic is static
        // and only the test constructor resets it.
        Load("MainMenu");
        Assert.Equal("MusicOff", Obj("Music").GetComponent<Image>().sprite.name);
        Assert.False(Obj("Music").GetComponent<AudioSource>().isPlaying);
        Begin("Level1");
        // With music off the loading bar's sound must not play either.
        Assert.False(Obj("LoadingBar").GetComponent<AudioSource>().isPlaying);
        Load("MainMenu");
        Press("Music");
        Assert.True(AppController.isMusic);
        Assert.Equal("MusicOn", Obj("Music").GetComponent<Image>().sprite.name);
        Assert.True(Obj("Music").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EscapeAndTheButtonToggleTheQuitPanelWhoseYesQuits()
    {
        Load("MainMenu");
        // Escape opens the quit panel in the menu and shows an ad; inside a level the same panel's
        // Yes returns to the menu instead.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Quit_PopUp"));
        Assert.Contains("Ad shown", log.ToString());
        Press("No");
        Assert.Null(GameObject.Find("Quit_PopUp"));
        Press("Quit");
        Press("Yes");
        Assert.True(Application.hasQuit);
        Begin("Level1");
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Press("Yes");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void RatingSavesOpensTheStoreAndHidesThePrompt()
    {
        Load("MainMenu");
        // Loading the menu alone is expected to create the RateUs key.
        Assert.True(PlayerPrefs.HasKey("RateUs"));
        TerminateScene.isRatus = true;
        Tap(3, 3);
        // Reading the prefs file itself checks that the rating was written to disk, not just held
        // in memory.
        Assert.Contains("RateUs=1", File.ReadAllText(PlayerPrefs.path));
        Assert.Contains("Open market://details?id=com.example.program", log.ToString());
        Assert.False(TerminateScene.isRatus);
        Assert.Null(GameObject.Find("RateUs"));
    }

    [Fact]
    public void AnOpenDialogueHoldsBackWhatChecksIt()
    {
        Begin("Level2");
        Tap(2, 1);
        // Dialogue.isDialogue is the level's flag and differs from AppController.isDialogue used
        // by the menu's quit panel.
        Assert.True(Dialogue.isDialogue);
        Press("Back");
        Assert.Equal("Level2", Scene);
        Engine.Run(2);
        Assert.False(Dialogue.isDialogue);
        Load("MainMenu");
        Press("Quit");
        Assert.True(AppController.isDialogue);
        // With the quit panel open, a tap on the level button at (-3,3) must not leave the menu.
        Tap(-3, 3);
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", Scene);
        Press("No");
        Assert.False(AppController.isDialogue);
    }

    [Fact]
    public void TheSplashLoadsTheMenuAfterTwoSeconds()
    {
        Load("Splash");
        Engine.Run(1.9f);
        // Checking at 1.9 and again at 2.0 pins the switch to the two-second mark.
        Assert.Equal("Splash", Scene);
        Engine.Run(0.1f);
        Assert.Equal(27, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheLevelButtonGrowsWhilePressedAndLoadsItsLevelOnRelease()
    {
        Load("MainMenu");
        var button = Obj("Treatment").transform;
        Input.Press(-3, 3);
        Engine.Frame();
        // The third argument is a precision of three decimal places.
        Assert.Equal(1.3f, button.localScale.x, 3);
        Input.Release();
        Engine.Frame();
        Assert.Equal(1, button.localScale.x, 3);
        // Two further frames after release are needed before the level load shows in the active
        // scene.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ToolsFadeOrDropTheirCavitiesAndEaseHome()
    {
        // These flags are static and outlive a test, so they are reset before the scene loads.
        DragableItemsOne.BladeComplete = DragableItemsOne.germComplete = DragableItemsOne.scare = DragableItemsOne.twezerComplete = false;
        Load("Treatment");
        // Each Drag runs 1.1 seconds, long enough for the blade to ease back to its start at x -3
        // between strokes.
        for (int i = 0; i < 3; i++) Drag(-3, -3, -2, 2);
        Assert.True(DragableItemsOne.BladeComplete && DragableItemsOne.scare);
        // Blade strokes alone leave germComplete false; it takes four drags from (0,-3).
        Assert.False(DragableItemsOne.germComplete);
        Assert.True(Obj("Spot").activeSelf);
        Assert.Equal(-3, Obj("Blade").transform.position.x, 3);
        for (int i = 0; i < 4; i++) Drag(0, -3, 0, 2);
        Assert.True(DragableItemsOne.germComplete);
        Drag(3, -3, 2, 2);
        Assert.True(DragableItemsOne.twezerComplete);
        Assert.True(Obj("Stone").transform.position.y < 0);
    }

    [Fact]
    public void TheDripOnColiShowsTheDripViewAndElsewhereEasesHome()
    {
        Load("Treatment");
        // A drop away from the target eases the drip back to y 0.
        Drag(-3, 0, -3, 3);
        Assert.Equal(0, Obj("Drip").transform.position.y, 3);
        // Parenting the drip under a Holder at x 2 while setting its world x to -3 makes its local
        // and world positions differ for the next drag.
        var holder = new GameObject("Holder");
        holder.transform.position = new Vector3(2, 0, 0);
        Obj("Drip").transform.parent = holder.transform;
        Obj("Drip").transform.position = new Vector3(-3, 0, 0);
        Drag(-3, 0, 3, 0);
        Assert.True(Obj("DripView").activeSelf);
        Assert.True(Obj("Plaster").GetComponent<Collider2D>().enabled);
        Assert.False(Obj("Drip").activeSelf);
    }

    [Fact]
    public void TheFanTurnsAtItsSpeed()
    {
        Load("Treatment");
        float before = Obj("Fan").transform.eulerAngles.z;
        Engine.Run(1);
        // One second of turning must add 90 degrees, to two decimal places.
        Assert.Equal(90, Obj("Fan").transform.eulerAngles.z - before, 2);
    }
}
