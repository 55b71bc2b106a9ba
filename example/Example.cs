// The start: the engine's part of running the game and no more. It builds the scenes the scripts load, as
// their scene files would hold them, plays the animation clips, and turns each line of standard input into
// the pointer, a key, a button or time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Game.Register();
// Register has to run first: LoadScene only records the pending index, and the first frame's end
// looks that index up in the table Register filled, builds scene 0 and only then sends Awake and
// OnEnable to its active roots.
SceneManager.LoadScene(0);
Engine.Frame();
// Commands are read until input ends or the game calls Application.Quit; a line such as "drag 0 -3
// 2 2" splits into the command and four coordinates.
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
{
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Parsing with the invariant culture reads "0.5" the same on any machine; a missing or
    // non-numeric argument throws.
    float At(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
    // A blank line gives null here, which falls to default and is skipped.
    switch (word.FirstOrDefault())
    {
        case "tap":
            Game.Tap(At(1), At(2));
            break;
        case "drag":
            Game.Drag(At(1), At(2), At(3), At(4));
            break;
        case "press":
            // Nothing happens if no active object has that name or it has no Button, and Press
            // itself ignores a disabled or inactive button.
            GameObject.Find(word[1])?.GetComponent<Button>()?.Press();
            break;
        case "key":
            // The key counts as down for the next frame only, since Input.EndFrame clears it.
            Input.PressKey(Enum.Parse<KeyCode>(word[1]));
            break;
        case "wait":
            // A step of 1/64 s is exact in binary, so "wait 1" runs exactly 64 frames; wait and
            // show skip the settling run below.
            Engine.Run(At(1));
            continue;
        case "show":
            Game.Show();
            continue;
        default:
            continue;
    }
    // After each input, 0.1 s of frames lets it take effect: t goes 0, 1/64 … 6/64, so 7 frames.
    Engine.Run(0.1f);
}
// The engine saves the settings when the game ends.
PlayerPrefs.Save();

// Plays the clip of the Animator on its object while that is enabled, calling each event as its time passes.
public class Clip : MonoBehaviour
{
    /// <summary>
    /// Times are in seconds of played time and must be in ascending order, because next only moves
    /// forward and stops at the first event not yet due.
    /// </summary>
    public (float time, Action call)[] events;
    float played;
    int next;

    void Update()
    {
        // Played time stands still while the Animator is disabled, so a paused clip resumes where
        // it stopped; timeScale 0 also freezes it through deltaTime.
        if (!GetComponent<Animator>().enabled) return;
        // At 1/64 s a frame, an event at time 10 fires on the 640th counted frame.
        played += Time.deltaTime;
        while (next < events.Length && events[next].time <= played) events[next++].call();
    }
}

public static class Game
{
    public static void Register()
    {
        // Only the name is set on each clip; scripts get them back by that path from
        // Resources.Load.
        foreach (var clip in new[] { "Balls", "Dhuz", "Tap" }) Resources.Register(clip, new AudioClip { name = clip });
        // Build index 0 is the scene the start loads first.
        Scene(0, "Splash", () => Go("Splash").AddComponent<LoadLevel>());
        Scene(1, "Treatment", Treatment);
        Scene(2, "Level1", () => Level("Level1", 2, "Level2", (level, failed) =>
        {
            Ball("Red", "ball", 0, 2, level, failed);
            Block(0, 1);
            Ball("Red", "ball", 0, -1, level, failed);
            Block(0, -2);
        }));
        Scene(3, "Level2", () => Level("Level2", 3, "MainMenu", (level, failed) =>
        {
            Ball("Yellow", "yellowBall", -2, 2, level, failed);
            Block(-2, 1);
            Ball("Yellow", "yellowBall", -2, -1, level, failed).AddComponent<AddForce>();
            Block(-2, -2);
            Box("Jump", -2, -3.5f).tag = "jump";
            Ball("Blue", "blueBall", 2, 2, level, failed);
            Ball("Blue", "blueBall", 2, -1, level, failed);
            Block(2, -2);
            // Its components wait for Awake until something activates it, since Wake skips
            // inactive objects.
            var dialogue = Go("BallDialogue", active: false);
            dialogue.AddComponent<Dialogue>();
            var wallDestroy = Box("Wall", 2, 1).AddComponent<WallDestroy>();
            wallDestroy.ballDialogue = dialogue;
            wallDestroy.ifRedBall = true;
        }));
        // The index matters only to LoadScene by number and GetActiveScene; loads by name look it
        // up in the table.
        Scene(27, "MainMenu", Menu);
    }

    // The pointer down for a frame, then up; the release shows in the next frame.
    public static void Tap(float x, float y)
    {
        // Press sets down, so this frame sends OnMouseDown to the last enabled collider under the
        // point and Updates see GetMouseButtonDown; EndFrame clears down before Release sets up
        // for the following frame.
        Input.Press(x, y);
        Engine.Frame();
        Input.Release();
    }

    // The pointer down, over one second to the second point, then up.
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        Input.Press(x1, y1);
        // 64 frames of 1/64 s make one second at timeScale 1; moving after each frame means the
        // first frame sees the start point, and i = 32 puts the pointer halfway.
        for (int i = 1; i <= 64; i++)
        {
            Engine.Frame();
            Input.Move(x1 + (x2 - x1) * i / 64, y1 + (y2 - y1) * i / 64);
        }
        // The next frame sees the release with the pointer already at the end point.
        Input.Release();
    }

    /// <summary>
    /// The name prints when the scene is built at a frame's end, not when the load is asked for.
    /// </summary>
    static void Scene(int index, string name, Action build) =>
        SceneManager.Add(index, name, () => { Console.WriteLine("Scene " + name); build(); });

    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.parent = parent?.transform;
        // A new object is already active, so only active: false changes anything, and it has no
        // awoken component to notify.
        go.SetActive(active);
        return go;
    }

    // Something with a collider, which a tap or a drag can reach.
    static GameObject Box(string name, float x, float y, GameObject parent = null)
    {
        var go = Go(name, parent);
        // The collider is a 1 by 1 box centred on the object, which taps, physics and Show's
        // coordinates all use.
        go.AddComponent<Collider2D>();
        // Set after the parent, so this is a world position; under a parent the local position
        // becomes the difference.
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static Button Click(GameObject go, Action onClick)
    {
        // The button is returned so a caller can disable it, as Menu does.
        var button = go.AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    static void Label(GameObject parent, string text, bool enabled = true)
    {
        var label = Go("Label", parent).AddComponent<Text>();
        label.text = text;
        // A disabled label is left out of Show, though it keeps its text.
        label.enabled = enabled;
    }

    static GameObject Stars(GameObject parent)
    {
        var stars = Go("Stars", parent);
        // The three stars start inactive, so Show skips them until something activates them.
        for (int i = 0; i < 3; i++) Go("Star", stars, false);
        return stars;
    }

    // An obstacle that a tap takes away.
    static void Block(float x, float y) => Box("Block", x, y).AddComponent<DesOther>();

    static GameObject Ball(string colour, string tag, float x, float y, GameObject level, GameObject failed)
    {
        // Balls are children of the level object, so they show under it and go when it is removed.
        var ball = Box(colour, x, y, level);
        ball.tag = tag;
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<BallCollider>();
        ball.AddComponent<BallsDown>().go = failed;
        return ball;
    }

    static void Level(string name, int unlock, string next, Action<GameObject, GameObject> balls)
    {
        // These prefabs are made each time a level is built; Register replaces the previous ones
        // and takes them out of the scene list, so Find, Show and scene changes never touch them.
        foreach (var colour in new[] { "Red", "Yellow", "Blue" })
        {
            var prefab = Box(colour, 0, 0);
            prefab.AddComponent<Rigidbody2D>();
            prefab.AddComponent<BallCollider>();
            Resources.Register(colour, prefab);
        }
        Go("Balls");
        var bg = Go("bg");

        var failed = Go("Failed", active: false);
        var retry = Go("Retry", failed);
        Click(retry, retry.AddComponent<NextLevel>().NLevel);
        Label(retry, "RESTART");

        var bar = Go("LoadingBar");
        bar.AddComponent<Animator>();
        bar.AddComponent<Bar>().G_o = failed;
        var starsCalculator = bar.AddComponent<StarsCalculator>();
        for (int i = 0; i < 3; i++) Go("Star", Go("Slot", bar));
        // Counted only while the bar's Animator is enabled: StarsCal at 10 and 20 seconds, then
        // GameOver at 30.
        bar.AddComponent<Clip>().events = new (float, Action)[]
            { (10, starsCalculator.StarsCal), (20, starsCalculator.StarsCal), (30, bar.GetComponent<Bar>().GameOver) };

        var up = Go("BarUp");
        up.AddComponent<Animator>();
        // The barUp component is added in the same line, and deactivate runs one played second
        // later.
        up.AddComponent<Clip>().events = new (float, Action)[] { (1, up.AddComponent<barUp>().deactivate) };

        var dialogue = Go("Dialogue");
        dialogue.AddComponent<Dialogue>();
        var start = Go("Start", dialogue);
        Click(start, start.AddComponent<StartGame>().GameStart);

        var completed = Go("Completed", active: false);
        completed.AddComponent<LevelCompleted>().unlocNumber = unlock;
        var nextButton = Go("Next", completed);
        var nextLevel = nextButton.AddComponent<NextLevel>();
        nextLevel.sceneName = next;
        Click(nextButton, nextLevel.NLevel);
        Label(nextButton, "NEXT");
        Stars(completed).AddComponent<Stars>().Starskey = name;

        var level = Go("Level");
        level.AddComponent<GameOver>().over = completed;
        // The callback runs after the level object and the failed panel exist, so balls can be
        // parented to one and pointed at the other.
        balls(level, failed);

        var pauseBar = Go("PauseBar", active: false);
        var pause = Go("Pause");
        pause.AddComponent<Pause>().bar = pauseBar;
        // AddComponent ran in the line above, so GetComponent finds that same Pause.
        Click(pause, pause.GetComponent<Pause>().Stop);
        var resume = Go("Continue", pauseBar);
        Click(resume, resume.AddComponent<Pause>().Continue);
        foreach (var button in new[] { "Home", "Restart" })
        {
            // Both buttons set num to "MainMenu".
            var load = Go(button, pauseBar).AddComponent<LevelLoad>();
            load.num = "MainMenu";
            Click(load.gameObject, load.Load);
        }
        var back = Go("Back");
        Click(back, back.AddComponent<backButton>().Back);

        var goBack = Go("WantToGoBack", active: false);
        bg.AddComponent<Escape>().W_T_G_B = goBack;
        var yes = Go("Yes", goBack);
        Click(yes, yes.AddComponent<backButton>().BackWithoutAdd);
        var no = Go("No", goBack);
        Click(no, no.AddComponent<Pause>().Continue);

        var prompt = Go("RatePrompt", active: false);
        // Awake, which sets RateUS_Popup.instance, runs only after the build, when the scene's
        // active roots are woken.
        Go("RateUS_Popup").AddComponent<RateUS_Popup>().dialog = prompt;
        Rate(Box("Rate", 0, 0, prompt), prompt);
    }

    static void Rate(GameObject button, GameObject dialog)
    {
        var rate = button.AddComponent<RateUs1>();
        rate.GameId = "com.example.program";
        rate.dialog = dialog;
    }

    static void Menu()
    {
        // Each pair is a scene name and the check value given to its LevelSelection.
        foreach (var (level, check) in new[] { ("Level1", 0), ("Level2", 2) })
        {
            var go = Go(level);
            var selection = go.AddComponent<LevelSelection>();
            selection.levelNumber = level;
            selection.check = check;
            // The button starts disabled, so Press ignores it until something enables it.
            Click(go, selection.LoadScene).enabled = false;
            // Substring(5) of "Level1" is "1"; the label starts hidden from Show.
            Label(go, level.Substring(5), false);
            Go("Lock", go).AddComponent<Image>();
            for (int i = 2; i < 5; i++) Go("Frame", go, false);
            Stars(go);
        }

        var popUp = Go("Quit_PopUp", active: false);
        popUp.AddComponent<Dialog>();
        var action = popUp.AddComponent<DialogueAction>();
        Click(Go("Yes", popUp), action.yes);
        Click(Go("No", popUp), action.No);
        var quit = Go("Quit");
        var menuQuit = quit.AddComponent<mainMenuQuit>();
        menuQuit.QuitPanel = popUp;
        Click(quit, menuQuit.Btn);

        var music = Go("Music");
        var on = new Sprite { name = "MusicOn" };
        music.AddComponent<Image>().sprite = on;
        var source = music.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = "Music" };
        // Play only sets isPlaying; nothing sounds.
        source.Play();
        var musicOn = music.AddComponent<MusicOn>();
        musicOn.Mon = on;
        musicOn.Moff = new Sprite { name = "MusicOff" };
        Click(music, musicOn.music);

        var rateUs = Box("RateUs", 3, 3);
        // Here the button is also its own dialog.
        Rate(rateUs, rateUs);
        Box("Treatment", -3, 3).AddComponent<LevelChange>();
    }

    static void Treatment()
    {
        var cavity = Box("Cavity", -2, 2);
        Go("Spot", cavity, false);
        Tool("Blade", -3, cavity);
        Tool("Brush", 0, Box("Germs", 0, 2)).germ = true;
        var stone = Box("Stone", 2, 2);
        // With gravityScale 0 the physics step adds no fall, so the stone stays put until its
        // velocity is set.
        stone.AddComponent<Rigidbody2D>().gravityScale = 0;
        Tool("Tweezer", 3, stone).nonColoringItem = true;

        var drip = Box("Drip", -3, 0).AddComponent<DripTask>();
        drip.gameObject.AddComponent<AudioSource>();
        drip.Coli = Box("Coli", 3, 0);
        drip.dripMini = Go("DripView", active: false);
        drip.arrow = Go("Arrow", active: false);
        drip.sunnyPlast = Box("Plaster", 0, 4);
        // With its collider disabled the plaster takes no tap, blocks no body and shows no
        // coordinates.
        drip.sunnyPlast.GetComponent<Collider2D>().enabled = false;

        Go("Fan").AddComponent<rotate>().speed = 90;
        var back = Go("Back");
        Click(back, back.AddComponent<backButton>().BackWithoutAdd);
    }

    static DragableItemsOne Tool(string name, float x, GameObject cavity)
    {
        // Show prints this renderer's alpha for each cavity.
        cavity.AddComponent<SpriteRenderer>();
        var tool = Box(name, x, -3).AddComponent<DragableItemsOne>();
        tool.cavities = new[] { cavity };
        tool.speed = 0.05f;
        // The glow starts inactive under the tool.
        tool.showref = Go("Glow", tool.gameObject, false);
        return tool;
    }

    // The active objects of the scene as the screen shows them: hidden images and labels are left out.
    public static void Show()
    {
        // Roots come in creation order, and each one's children follow it through the recursion.
        foreach (var go in Engine.objects.Where(g => g.transform.parent == null)) Show(go, "");
    }

    static void Show(GameObject go, string indent)
    {
        // A destroyed or inactive object is skipped together with all its children.
        if (!go || !go.activeSelf) return;
        // A disabled Text or Image hides only this object's line; its children are still shown.
        if (go.GetComponent<Text>() is not { enabled: false } && go.GetComponent<Image>() is not { enabled: false })
        {
            var line = indent + go.name;
            var p = go.transform.position;
            // Up to two decimals, so a box at -3, 3 reads "(-3, 3)".
            if (go.GetComponent<Collider2D>() is { enabled: true }) line += Format(" ({0:0.##}, {1:0.##})", p.x, p.y);
            if (go.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
            if (go.GetComponent<Image>()?.sprite is Sprite sprite) line += " " + sprite.name;
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r) line += Format(" alpha {0:0.##}", r.color.a);
            // The angle is reduced mod 360, so 450 shows as "turned 90"; a negative angle keeps
            // its sign.
            if (go.transform.eulerAngles.z != 0) line += Format(" turned {0:0}", go.transform.eulerAngles.z % 360);
            Console.WriteLine(line);
        }
        // Each level of depth indents two more spaces.
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }

    /// <summary>
    /// The invariant culture keeps a point as the decimal mark in every printed number.
    /// </summary>
    static string Format(string format, params object[] values) => string.Format(CultureInfo.InvariantCulture, format, values);
}
