using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        StartGame.started = false;
        Time.timeScale = 1;
    }

    [Fact]
    public void StartingALevelHidesTheDialogueAndStartsTheBarAfterASecond()
    {
        Button start = null;
        SceneManager.Add(100, "Small", () =>
        {
            new GameObject("LoadingBar").AddComponent<Animator>();
            var dialogue = new GameObject("Dialogue");
            dialogue.AddComponent<Dialogue>();
            var button = new GameObject("Start");
            button.transform.parent = dialogue.transform;
            start = button.AddComponent<Button>();
            start.onClick = button.AddComponent<StartGame>().GameStart;
        });
        SceneManager.LoadScene(100);
        Engine.Frame();
        Engine.Frame();
        var bar = GameObject.Find("LoadingBar");
        Assert.False(bar.GetComponent<Animator>().enabled);

        start.Press();
        Assert.Null(GameObject.Find("Dialogue"));
        Assert.True(bar.GetComponent<Animator>().enabled);
        Assert.True(bar.GetComponent<AudioSource>().isPlaying);
        Engine.Run(0.9f);
        Assert.False(StartGame.started);
        Engine.Run(0.2f);
        Assert.True(StartGame.started);
    }
}
