// The example host: the engine's part and no more. It builds the scenes in code, runs frames and
// turns typed lines into the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BeautifyEffect;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host keeps only the prefab table; scenes, input, prefs and time live in the engine's static
/// classes, so loading a scene replaces the objects but leaves held keys, axes, prefs and Time.time
/// as they were.
/// </summary>
public static class Program
{
    // Prefab templates, kept out of the scene so that only their copies run.
    static readonly Dictionary<string, GameObject> prefabs = Prefabs();

    public static void Main(string[] args)
    {
        // The optional first argument is a build index; without one the menu, scene 0, loads.
        Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    // Registers the scenes in build order, loads one and runs its first frame.
    public static void Load(int index)
    {
        // Array position is the build index: 0 menu, 1 free camera, 2 game.
        SceneManager.scenes = new Action[] { Menu, FreeCamera, Game };
        SceneManager.LoadScene(index);
        // This first frame gives each new script its Start call and one FixedUpdate and Update
        // before any command runs.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // rest rejoins every word after the command with single spaces, for hold, release, spawn
        // and show.
        string rest = string.Join(" ", w.Skip(1));
        // Any failure, such as a missing word, a bad number or an unknown name, is printed as
        // 'cannot <line>: <message>' and reading goes on.
        try
        {
            switch (w[0])
            {
                case "hold": Input.Hold(rest); break;
                case "release": Input.Release(rest); break;
                // The last word is the value and the words between form the name, so 'axis Mouse X
                // 1' sets 'Mouse X' to 1.
                case "axis": Input.axes[string.Join(" ", w[1..^1])] = Number(w[^1]); break;
                case "mouse": Input.mousePosition = new Vector2(Number(w[1]), Number(w[2])); break;
                // With no count one frame runs; a count of 0 or less runs none.
                case "run": for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0; i--) Engine.Frame(); break;
                // Only an active object is found, and each of its scripts that has the method
                // receives the message.
                case "click": Active(w[1]).SendMessage(w[2]); break;
                // The Player-tagged object's collider is passed as the body that touched the
                // trigger.
                case "enter": Active(w[1]).SendMessage("OnTriggerEnter", PlayerCollider()); break;
                case "exit": Active(w[1]).SendMessage("OnTriggerExit", PlayerCollider()); break;
                // Copies appear at the origin; a name not in the table throws and is reported.
                case "spawn": Object.Instantiate(prefabs[rest], Vector3.zero, Quaternion.identity); break;
                case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
                // Unlike click, show also finds inactive objects.
                case "show": Show(Engine.scene.Find(g => g.name == rest) ?? throw new Exception("no object " + rest)); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) { Console.WriteLine($"cannot {line}: {e.Message}"); }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static GameObject Active(string name) => GameObject.Find(name) ?? throw new Exception("no active object " + name);
    static Collider PlayerCollider() => (GameObject.FindWithTag("Player") ?? throw new Exception("no Player")).GetComponent<Collider>();

    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name} active {g.activeSelf} at {g.transform.position} forward {g.transform.forward}");
        // Skip(1) leaves out the Transform, which the GameObject constructor adds first.
        foreach (var c in g.GetComponents<Component>().Skip(1))
        {
            // DeclaredOnly lists just the component class's own fields, so inherited ones such as
            // enabled are printed once, by the Behaviour check.
            var fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            Console.WriteLine($"  {c.GetType().Name}" + (c is Behaviour b ? $" enabled {b.enabled}" : "")
                + string.Concat(fields.Select(f => $" {f.Name}={Value(f.GetValue(c))}")));
        }
    }

    /// <summary>
    /// Cases are tried in order, so animators and animations show their last name before the
    /// general Object case; collections show their count, e.g. '[13]' for Animals, and a destroyed
    /// object prints 'null'.
    /// </summary>
    static string Value(object v) => v switch
    {
        Animator a => a.trigger,
        Animation a => a.clip,
        ICollection a => $"[{a.Count}]",
        Object o => o ? o.name : "null",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => v?.ToString() ?? "null",
    };

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
    /// <summary>
    /// Names count from 0: Objects("Animal", 13) gives Animal0 to Animal12.
    /// </summary>
    static GameObject[] Objects(string name, int count) => Enumerable.Range(0, count).Select(i => new GameObject(name + i)).ToArray();

    // Scene 0: the menu.
    public static void Menu()
    {
        var info = Make<infoGame>("Info");
        info.Animals = Objects("Animal", 13);
        info.Animalsinfo = Objects("AnimalInfo", 12);
        info.Animalsicon = new GameObject("Icons");
        info.infoCanvas = new GameObject("InfoCanvas");
        info.inappPanel = new GameObject("SkinPanel");
        info.moreGames = new GameObject("MoreGames");
        info.BackBtn = new GameObject("BackBtn");
        info.AllCanvases = new GameObject("Canvases");
        info.infotxt = Make<Text>("Title");
        Make<inappurchase>("Shop");
        for (int i = 0; i < 12; i++) Make<indexinfo>("Icon" + i).Indexno = i;
        for (int i = 0; i < 3; i++) Make<indexinfo>("Skin" + i).Textureno = i;
        Make<Animator>("PlayBtn").gameObject.AddComponent<BtnAnimationScript>();
    }

    // Scene 1: the free camera.
    public static void FreeCamera()
    {
        Make<FreeCameraMove>("Camera").transform.position = new Vector3(0, 2, 0);
    }

    // Scene 2: the game, with the player, the camera rig, the family and the den.
    public static void Game()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        player.AddComponent<Animator>();
        var playerAnim = player.AddComponent<Animation>();
        player.AddComponent<StatusC>();
        var control = player.AddComponent<PlayerAnimationC>();
        player.AddComponent<KomodoDragonCharacter>();
        player.AddComponent<KomodoDragonUserController>();
        var rig = Make<KomododragonCameraScript>("CameraRig");
        rig.target = player;
        rig.komododragonCamera = new GameObject("Camera");
        var mate = Make<Animation>("Mate");
        var child = Make<Animation>("Child");
        var pups = new[] { Make<AIsetC>("Pup0"), Make<AIsetC>("Pup1") };
        foreach (var pup in pups) pup.enabled = false;
        var den = Make<InDen>("Den");
        den.anim = new[] { playerAnim, mate, child };
        // Mate and Child each carry both their Animation and an AIfriendC, listed in the order
        // mate, child.
        den.mateChild = new[] { mate.gameObject.AddComponent<AIfriendC>(), child.gameObject.AddComponent<AIfriendC>() };
        den.player = control;
        den.pati = new GameObject("Pati");
        den.cfpp1 = new GameObject("Controls");
        den.puppies = pups;
        Make<Collider>("DenEntrance").gameObject.AddComponent<enterINDen>();
        Make<eatgameplay>("EatBtn");
        Make<Enabled>("LevelHint");
    }

    static Dictionary<string, GameObject> Prefabs()
    {
        var popup = Make<DamagePopupC>("Popup");
        var monster = Make<RespawnMonsterC>("Monster");
        // The monster holds the popup template's Transform, not one of a copy in the scene.
        monster.popup = popup.transform;
        var orb = Make<GainEXPC>("ExpOrb");
        var all = new[] { orb.gameObject, monster.gameObject, popup.gameObject };
        foreach (var g in all) Engine.scene.Remove(g);
        return all.ToDictionary(g => g.name);
    }
}
