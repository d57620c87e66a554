// The example host does the engine's part: it builds the objects a scene would hold, starts the
// scripts, and passes typed commands on as taps, animation events and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The optional first argument is the starting level, and a missing one gives level 1; a
// non-numeric argument makes int.Parse throw before any object is built.
Scene.Build(args.Length > 0 ? int.Parse(args[0]) : 1);
string line;
while ((line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries keeps repeated spaces from producing empty words, so a blank or all-space
    // line gives no words and is skipped.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    if (words.Count == 0) continue;
    // Roots are objects with no parent; the `o &&` test uses Object's implicit bool, so objects
    // destroyed by an earlier Build are left out.
    if (words[0] == "show")
        foreach (var root in Scene.objects.Where(o => o && o.transform.parent == null)) Show(root.transform, "");
    else if (words[0] == "frames")
        Scene.Frames(int.Parse(words[1]));
    else if (words[0] == "menu")
        Scene.Menu(string.Join(" ", words.Skip(1)));
    else
    {
        // Any other command is "<object name> <method> [integer]". A trailing integer becomes the
        // message argument only when there are more than two words, so "tabs changTab 1" sends
        // changTab(1) to "tabs", while "tabs 1" sends a method named "1".
        object number = null;
        if (words.Count > 2 && int.TryParse(words[^1], out var n))
        {
            number = n;
            words.RemoveAt(words.Count - 1);
        }
        // The remaining words except the last are rejoined with single spaces, so "mapgb (1)
        // Start" targets "mapgb (1)".
        string name = string.Join(" ", words.Take(words.Count - 1));
        // Find matches only objects active in the hierarchy, so an existing but hidden object also
        // gives the "no active object" message.
        var target = GameObject.Find(name);
        if (target == null) Console.WriteLine("no active object is named " + name);
        else Scene.Send(target, words[^1], number);
    }
}

// Prints the tree depth-first, one line per object, with two more spaces of indent at each level.
static void Show(Transform t, string indent)
{
    // Returning here skips the whole subtree, so a hidden parent hides its children too, as
    // activeInHierarchy does.
    if (!t.gameObject.activeSelf) return;
    // When an object has both, the Text component's text is shown; a missing component gives null
    // through ?. and adds nothing to the line.
    string text = t.GetComponent<Text>()?.text ?? t.GetComponent<TextMeshProUGUI>()?.text;
    var sprite = t.GetComponent<SpriteRenderer>()?.sprite;
    var animator = t.GetComponent<Animator>();
    // Positions are local, not world. A gate line reads like "gate (2) (0, 0) rot 0 scale (1, 1)
    // animator gate_status=2", with " off" after "animator" when the Animator is disabled.
    Console.WriteLine(indent + t.name + " (" + t.localPosition.x + ", " + t.localPosition.y + ") rot " + t.localRotation.eulerAngles.z
        + " scale (" + t.localScale.x + ", " + t.localScale.y + ")"
        + (text != null ? " text \"" + text + "\"" : "")
        + (sprite != null ? " sprite " + sprite.name : "")
        + (animator != null ? " animator" + (animator.enabled ? "" : " off") + string.Concat(animator.integers.Select(p => " " + p.Key + "=" + p.Value)) : ""));
    for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
}

/// <summary>
/// The scene that the engine would load, built in code with blank placeholders.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Every object made by Make, in creation order; SendToActive walks this list, so Start and
    /// FixedUpdate reach objects in this order, and objects created with new GameObject elsewhere
    /// get neither from here.
    /// </summary>
    public static List<GameObject> objects = new List<GameObject>();

    /// <summary>
    /// A null parent gives a root object. An inactive object still gets Awake from AddComponent but
    /// is skipped by Start and FixedUpdate.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        objects.Add(go);
        return go;
    }

    /// <summary>
    /// This starts from an empty scene: Awake runs in AddComponent, then Start on every active object.
    /// </summary>
    public static void Build(int level)
    {
        // Old objects are flagged destroyed and removed from GameObject.all, so Find and show skip
        // them; the new scene's Awake calls then replace the static Instance fields.
        objects.ForEach(UnityEngine.Object.DestroyImmediate);
        objects.Clear();

        // maxlevel and current_level are set after AddComponent, so Awake sees the defaults and
        // only Start, sent at the end of Build, sees these values.
        var controller = Make("game_controller").AddComponent<game_controller>();
        controller.maxlevel = 30;
        controller.current_level = level;

        var sound = Make("SoundBase");
        sound.AddComponent<AudioSource>();
        var soundBase = sound.AddComponent<SoundBase>();
        // The clips are named because AudioSource.PlayOneShot prints the clip name, which is how
        // "plays popup" reaches the console.
        soundBase.popup = new[] { new AudioClip { name = "popup" } };
        soundBase.Purchasecomplete = new AudioClip { name = "Purchasecomplete" };

        var gamePlay = Make("GamePlay");
        gamePlay.AddComponent<GamePlay>().menuComplete = Make("MenuComplete", gamePlay, false);

        var canvas = Make("Canvas");
        canvas.AddComponent<AnimationManager>();
        // Items starts hidden and is Canvas's only child; ThreeBallsBoost finds it by that exact
        // name.
        var items = Make("Items", canvas, false);
        var main = Make("mainscript").AddComponent<mainscript>();
        main.ball = Make("ball", main.gameObject);
        main.nextBall = Make("nextBall", main.gameObject);
        // ball stays at (0, 0), so ChangeBoost swaps it to (-186, -400) and moves nextBall to (0,
        // 0).
        main.nextBall.transform.localPosition = new Vector3(-186, -400, 0);
        main.boostBalls = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Items sit at x -100, 0 and 100, and boostBalls[i] matches item i, so
            // clickItemFree(i) uses the ball of item i.
            Make("item (" + i + ")", items).transform.localPosition = new Vector3(100 * i - 100, -590, 0);
            main.boostBalls[i] = Make("boost ball (" + i + ")", main.gameObject, false);
        }

        // Children are made in the order hint, then text and hand under hint, so GetChild(0) of
        // Tutorial is hint and GetChild(0) of hint is the text.
        var tutorialObject = Make("Tutorial");
        var hint = Make("hint", tutorialObject);
        var tuto = Make("text", hint).AddComponent<TextMeshProUGUI>();
        Make("hand", hint);
        var tutorial = tutorialObject.AddComponent<Tutorial>();
        tutorial.tuto = tuto;
        tutorial.Canvas = canvas;

        var background = Make("background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<chagelevelgb>().bg = Enumerable.Range(0, 3).Select(i => new Sprite { name = "bg" + i }).ToArray();

        var banner = Make("ReadyGo");
        banner.AddComponent<Animator>();
        banner.AddComponent<banner_animation>();
        Make("buom").AddComponent<buom>();

        // Each page's children are, in order, open (hidden, holding the stars Text), locked and
        // its gate, so index 0 is open and index 1 is locked.
        var map = Make("map");
        for (int i = 0; i < 3; i++)
        {
            var page = Make("mapgb (" + i + ")", map);
            var open = Make("open", page, false);
            Make("locked", page);
            page.AddComponent<map_emty>().numbStar = Make("stars", open).AddComponent<Text>();
            var gateObject = Make("gate (" + i + ")", page);
            gateObject.AddComponent<Animator>();
            gateObject.AddComponent<gate>();
        }
        // user_map is made as the map's fourth child, and only marker 3 gets a label Text.
        var marker = Make("user_map", map);
        for (int i = 0; i < 4; i++) Make("marker " + i, marker);
        Make("label", marker.transform.GetChild(3).gameObject).AddComponent<Text>();
        marker.AddComponent<user_map>();

        // Each tab button starts with btn_on shown and btn_off hidden, and every panel starts
        // hidden.
        var tabs = Make("tabs").AddComponent<tabs_controller>();
        tabs.btn_group = Make("buttons", tabs.gameObject);
        tabs.PanelGroup = Make("panels", tabs.gameObject);
        for (int i = 0; i < 3; i++)
        {
            var button = Make("tab " + i, tabs.btn_group);
            Make("btn_on", button);
            Make("btn_off", button, false);
            Make("Panel" + i, tabs.PanelGroup, false);
        }

        var login = Make("loginFb");
        login.AddComponent<facebookingame>().Panellogin = Make("Panellogin", login, false);

        // Start is sent only after the whole scene exists, so each script's Start can find any
        // active object; hidden objects such as Items, MenuComplete and the panels get no Start.
        SendToActive("Start");
    }

    /// <summary>
    /// A tap or an animation event; what a script throws is printed, as the engine logs it and goes on.
    /// </summary>
    public static void Send(GameObject target, string method, object value = null)
    {
        // SendMessage reaches scripts through reflection, so an exception from a script arrives
        // wrapped in TargetInvocationException and only its inner message is printed; exceptions
        // of any other type are not caught.
        try
        {
            target.SendMessage(method, value);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.Message);
        }
    }

    /// <summary>
    /// No time passes between frames: each frame is one FixedUpdate round over the active objects.
    /// </summary>
    public static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
            SendToActive("FixedUpdate");
    }

    static void SendToActive(string method)
    {
        // Looping over a copy lets the object list change while messages run, and activeness is
        // checked at each object's turn, so an object hidden earlier in the same round is skipped.
        foreach (var go in objects.ToList()) if (go.activeInHierarchy) Send(go, method);
    }

    /// <summary>
    /// This runs the editor menu item with that path.
    /// </summary>
    public static void Menu(string path)
    {
        // Searches every type in the assembly that declares MenuItems for a static method of any
        // visibility whose MenuItem path equals the text exactly, and the first match wins. Invoke
        // passes no arguments, so only a parameterless method can run.
        var item = typeof(MenuItems).Assembly.GetTypes()
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .FirstOrDefault(m => m.GetCustomAttribute<UnityEditor.MenuItem>()?.menuItem == path);
        if (item == null) Console.WriteLine("no menu item " + path);
        else item.Invoke(null, null);
    }
}
