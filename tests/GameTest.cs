/*
 * Gives each test a fresh game: the static constructor calls Game.Register once, the instance
 * constructor sends console output into log, points PlayerPrefs at a new temporary file and resets
 * the shared static flags and time scale, and the helpers act on the scene and then run the engine
 * so effects land before asserts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes as the start does, from fresh settings and switches.
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    static GameTest() => Game.Register();

    protected GameTest()
    {
        Console.SetOut(log);
        // A new empty file per test, so saved keys such as LevelLock start unset.
        PlayerPrefs.path = Path.GetTempFileName();
        StartGame.started = Pause.gamePause = AppController.isDialogue = TerminateScene.isRatus = false;
        AppController.isMusic = true;
        Time.timeScale = 1;
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Run(0.05f);
    }

    protected static void Begin(string level)
    {
        Load(level);
        Press("Start");
        Engine.Run(1);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    // Also finds what is hidden.
    protected static GameObject Obj(string name) => Engine.objects.First(g => g && g.name == name);
    protected static GameObject[] Showing(string name) => Engine.objects.Where(g => g && g.activeInHierarchy && g.name == name).ToArray();

    protected static void Press(string button)
    {
        GameObject.Find(button).GetComponent<Button>().Press();
        Engine.Frame();
    }

    protected static void Tap(float x, float y)
    {
        Game.Tap(x, y);
        Engine.Frame();
    }

    protected static void Drag(float x1, float y1, float x2, float y2)
    {
        Game.Drag(x1, y1, x2, y2);
        Engine.Run(1.1f);
    }
}
