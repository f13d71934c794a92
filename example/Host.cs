// The example host: it does the Unity host's part for the scripts in src/ on the engine stand-in
// (stubs/UnityEngine). It builds each scene's objects as its scene file would, wires the scripts'
// fields, runs frames and turns typed commands into a player's clicks, keys and collisions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the current scene's wired objects and scripts in static maps that Build refills on each
/// scene load, and maps each command onto the engine's frame loop.
/// </summary>
public static class Host
{
    /// <summary>The scene's wired objects by "Script.field", and its tokens by name.</summary>
    public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
    public static readonly Dictionary<string, MonoBehaviour> Scripts = new Dictionary<string, MonoBehaviour>();
    static readonly string[] Inputs = { "firstname", "lastname", "phnumber", "password", "mobile" };
    /// <summary>
    /// Wired fields with these names start inactive. The engine updates no scripts on inactive
    /// objects, and Show leaves them out.
    /// </summary>
    static readonly string[] Hidden = { "login", "LoginBonus", "CodeBar", "PlayerUI", "AudioCross", "MusicCross", "Panel3", "Panel4", "TableInfo", "ShareCode" };

    /// <summary>
    /// Reads commands until standard input ends. GetBaseException unwraps the
    /// TargetInvocationException that a failing handler raises through reflection, so the script's
    /// own message is printed and the loop carries on.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("? " + e.GetBaseException().Message);
            }
        }
    }

    public static void Start()
    {
        Engine.Build = Build;
        Engine.Load("LoginScene");
        Engine.Frame();
    }

    /// <summary>Carries out one command, then runs one frame.</summary>
    public static void Run(string line)
    {
        // Splits into at most three parts, so the argument keeps its spaces: "type Login.mobile 98
        // 76" gives "98 76". "type Register.lastname" gives an empty argument, which clears the
        // field.
        var parts = line.Split(' ', 3);
        var argument = parts.Length > 2 ? parts[2] : "";
        switch (parts[0])
        {
            case "type":
                // An object without an InputField gets its Text set instead. Select only marks the
                // field, which takes the focus at the end of this command's frame.
                var input = Objects[parts[1]].GetComponent<InputField>();
                if (input == null) Objects[parts[1]].GetComponent<Text>().text = argument;
                else
                {
                    input.Select();
                    input.text = argument;
                }
                break;
            case "pick":
                var dropdown = Objects[parts[1]].GetComponent<Dropdown>();
                // With no matching option, FindIndex gives -1, which the Dropdown's clamp turns
                // into index 0, the empty first country in the login scene. A dropdown with no
                // options makes Math.Clamp throw, because its maximum is then -1.
                dropdown.value = dropdown.options.FindIndex(option => option.text == argument);
                break;
            case "key":
                Engine.Press(Enum.Parse<KeyCode>(parts[1]));
                break;
            case "click":
                var handler = parts[1].Split('.');
                var script = Scripts[handler[0]];
                // "Script.Method" names the handler. With a further argument the method gets that
                // object's Button, as in "click ChangeButton.ChangeSprite ChangeButton.button3";
                // without one it is invoked with no arguments.
                var button = argument == "" ? null : new object[] { Objects[argument].GetComponent<Button>() };
                script.GetType().GetMethod(handler[1]).Invoke(script, button);
                break;
            case "wait":
                // Advances the clock so that due routines resume. The invariant culture makes
                // "0.5" parse the same under any locale, and returning skips the extra zero-second
                // frame.
                Engine.Frame(float.Parse(parts[1], CultureInfo.InvariantCulture));
                return;
            case "enter":
                // A name that is not wired is taken as a board square: a new collider object
                // tagged "blocks", which stays in the engine until the next scene load.
                if (!Objects.TryGetValue(argument, out var other))
                {
                    other = new GameObject(argument) { tag = "blocks" };
                    other.AddComponent<Collider2D>();
                }
                Engine.TriggerEnter(Objects[parts[1]], other);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: type, pick, key, click, wait, enter, show");
                break;
        }
        // Every command except wait ends with a zero-second frame. In that frame scripts see the
        // typed text and pressed keys in Update, and a requested scene loads before the next
        // command.
        Engine.Frame();
    }

    static void Build(string scene)
    {
        Objects.Clear();
        Scripts.Clear();
        if (scene == "LoginScene")
        {
            Add("Canvas", typeof(Register), typeof(Login));
            foreach (var country in new[] { "", "India", "Nepal", "Bangladesh", "Sri Lanka" })
            {
                ((Register)Scripts["Register"]).Country.options.Add(new Dropdown.OptionData { text = country });
            }
        }
        if (scene == "IndexScene")
        {
            Add("GameSetup", typeof(GameSetup));
            // The two-player tab starts on. Each button's Image shows the sprite that Add named
            // after the ImageOn or ImageOff field.
            var tabs = Add("ChangeButton", typeof(ChangeButton)).GetComponent<ChangeButton>();
            tabs.button2.tag = "2Player";
            tabs.button3.tag = "3Player";
            tabs.button4.tag = "4Player";
            tabs.button2.GetComponent<Image>().sprite = tabs.ImageOn;
            tabs.button3.GetComponent<Image>().sprite = tabs.ImageOff;
            tabs.button4.GetComponent<Image>().sprite = tabs.ImageOff;
        }
        if (scene == "LudoTableScene")
        {
            Add("Table", typeof(Table));
            Add("LoadScene", typeof(LoadScene));
            foreach (var colour in new[] { "Red", "Green", "Blue", "Yellow" })
            {
                foreach (var rank in new[] { "I", "II", "III", "IV" })
                {
                    // The script type is found by name in the scripts' assembly, e.g.
                    // RedPlayerI_Script. The token is also keyed by its bare name so that enter
                    // can find it.
                    var token = Add(colour + "Player" + rank, typeof(Table).Assembly.GetType(colour + "Player" + rank + "_Script"));
                    token.AddComponent<Collider2D>();
                    Objects[token.name] = token;
                }
            }
        }
    }

    /// <summary>An object with the scripts, each public field holding a new object named after it.</summary>
    static GameObject Add(string name, params Type[] types)
    {
        var holder = new GameObject(name);
        foreach (var type in types)
        {
            var script = (MonoBehaviour)holder.AddComponent(type);
            Scripts[type.Name] = script;
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
                if (field.FieldType != typeof(GameObject) && !field.FieldType.IsSubclassOf(typeof(Component))) continue;
                var wired = new GameObject(field.Name);
                Objects[type.Name + "." + field.Name] = wired;
                wired.SetActive(!Hidden.Contains(field.Name));
                if (Inputs.Contains(field.Name)) wired.AddComponent<InputField>();
                if (field.FieldType == typeof(Button)) wired.AddComponent<Image>();
                // A GameObject field receives the wired object itself. A component field receives
                // a new component of exactly the field's type.
                field.SetValue(script, field.FieldType == typeof(GameObject) ? wired : wired.AddComponent(field.FieldType));
            }
        }
        return holder;
    }

    /// <summary>Prints the scene, its active objects with their texts, options and sprites, and each token's square.</summary>
    static void Show()
    {
        // For each active wired object, the first value found is printed: input text, label text,
        // chosen option, sprite name. Failing those, it prints the first public field of the
        // object's first script, read without an instance, which works only for a static field.
        Console.WriteLine("scene " + Engine.Scene);
        foreach (var (key, wired) in Objects.Where(entry => entry.Value.activeSelf))
        {
            var dropdown = wired.GetComponent<Dropdown>();
            var focus = Engine.Selected != null && Engine.Selected.gameObject == wired ? " (focused)" : "";
            Console.WriteLine(key + focus + ": " + (wired.GetComponent<InputField>()?.text ?? wired.GetComponent<Text>()?.text
                ?? dropdown?.options[dropdown.value].text ?? wired.GetComponent<Image>()?.sprite?.name
                ?? wired.GetComponent<MonoBehaviour>()?.GetType().GetFields()[0].GetValue(null)));
        }
    }
}
