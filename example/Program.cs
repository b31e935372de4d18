//plays the engine's part for the scripts, from typed commands
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

MenuScene.Build();
Console.WriteLine(MenuScene.Status());
for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
{
    MenuScene.Run(line);
}

public static class MenuScene
{
    /// <summary>
    /// Both are reassigned on every Build, so a reference kept from before a scene reload points at
    /// an object no longer in GameObject.scene.
    /// </summary>
    public static GameObject player;
    public static StartIntro intro;

    /// <summary>
    /// The Collider lets any object be the mover in Engine.Enter, which passes it to
    /// OnTriggerEnter; the GameObject constructor also adds the object to the scene.
    /// </summary>
    static GameObject Make(string name)
    {
        var obj = new GameObject(name);
        obj.AddComponent<Collider>();
        return obj;
    }

    //builds the scene with the inspector's values and runs its first frame
    public static void Build()
    {
        GameObject.scene.Clear();
        // A load name left set here would make the Frame at the end of Build call Build again,
        // without end.
        SceneManager.loading = null;
        Application.quitting = false;

        player = Make("player");
        player.tag = "Player";
        player.AddComponent<PlayerManager>();

        var spawner = Make("spawner");
        var stop = spawner.AddComponent<StopSpawning>();
        stop.genNum = 3;
        stop.spawner = spawner;

        var arrow = Make("arrow");
        Make("teleTell").AddComponent<TeleTell>().teleporter = arrow;

        var pad = Make("pad").AddComponent<Teleporter>();
        var target = Make("target");
        target.transform.position = new Vector3(10, 0, 5);
        pad.teleTarget = target.transform;
        pad.player = player;

        Make("timer").AddComponent<Timer>().endTime = 60;

        var menu = Make("menu");
        var animator = menu.AddComponent<Animator>();
        // AddComponent sends Awake at once, so StartIntro's Awake runs before any field below is
        // set; they are in place from Start on, in the closing Frame.
        intro = menu.AddComponent<StartIntro>();
        intro.animator = animator;
        foreach (var name in new[] { "startAnimation", "canvas", "dButton", "fButton", "dButtonT", "fButtonT", "vStartE", "lE", "dontUse" })
        {
            // Each name must be a public instance field of StartIntro, else GetField gives null
            // and SetValue throws.
            typeof(StartIntro).GetField(name).SetValue(intro, Make(name));
        }
        intro.player = player;
        intro.startAnimTime = 3;
        intro.deathTimerTime = 2;
        intro.fightTimerTime = 2;

        Frame();
    }

    //one frame of 0.1 s, then the scene a script asked for
    static void Frame()
    {
        Engine.Frame(0.1f);
        if (SceneManager.loading != null)
        {
            Console.WriteLine("loading " + SceneManager.loading);
            // The requested name is ignored: this host always rebuilds the menu scene.
            Build();
        }
    }

    /// <summary>
    /// Each object's name gets + if active or - if not, e.g. "arrow-", then the player's position
    /// and " quit" once quitting.
    /// </summary>
    public static string Status() =>
        string.Join(" ", GameObject.scene.Select(o => o.name + (o.activeSelf ? "+" : "-"))) + " " + player.transform.position + (Application.quitting ? " quit" : "");

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only a two-word command has an argument; with more words arg is null, so wait and gen
        // fall to default while pad moves the player.
        var arg = words.Length == 2 ? words[1] : null;
        var mover = arg == null ? player : GameObject.scene.Find(o => o.name == arg);
        switch (words.FirstOrDefault())
        {
            case "e":
                Input.held.Add(KeyCode.E);
                Frame();
                Input.held.Clear();
                break;
            // The guarded cases come before the plain die and fight case, so a press reaches
            // StartIntro only while that button's object is active.
            case "die" when intro.dButton.activeSelf:
                intro.DieButton();
                break;
            case "fight" when intro.fButton.activeSelf:
                intro.FightButton();
                break;
            case "die":
            case "fight":
                Console.WriteLine("that button is hidden");
                break;
            case "wait" when float.TryParse(arg, CultureInfo.InvariantCulture, out var seconds):
                // Frames are 0.1 s each: "wait 2.5" runs 25, stopping early once a script quits.
                for (int i = 0; i < Math.Round(seconds * 10) && !Application.quitting; i++)
                {
                    Frame();
                }
                break;
            case "gen" when int.TryParse(arg, out var destroyed):
                player.GetComponent<PlayerManager>().generators = destroyed;
                Frame();
                break;
            case "pad" when mover != null:
                Engine.Enter(mover, GameObject.scene.Find(o => o.name == "pad"));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        Console.WriteLine(Status());
    }
}
