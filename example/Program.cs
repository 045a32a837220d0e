using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part of the engine. It registers the build list and the loader prefab, loads build
/// index 0 and runs the frames (60 a second of game time) while it reads commands, one a line, from standard input.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 60;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        StandIn.Frame(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        StandIn.Quit();
    }

    /// <summary>Runs one command; false on quit. Every command but wait is followed by one frame.</summary>
    public static bool Execute(string line)
    {
        string[] w = Split(line);
        if (w.Length == 0) return true;
        switch (w[0])
        {
            case "quit":
                return false;
            case "wait":
                StandIn.Run(Number(w[1]), FrameTime);
                return true;
            case "axis":
                StandIn.SetAxis(w[1], Number(w[2]));
                break;
            case "key":
                StandIn.SetKey(Enum.Parse<KeyCode>(w[1]), w[2] == "down");
                break;
            case "touch":
                StandIn.SetTouch(int.Parse(w[1]), new Vector2(Number(w[2]), Number(w[3])), Enum.Parse<TouchPhase>(w[4]));
                break;
            case "tilt":
                StandIn.SetAcceleration(new Vector3(Number(w[1]), Number(w[2]), Number(w[3])));
                break;
            case "click":
                Click(w[1], w[2], w.Skip(3).ToArray());
                break;
            case "load":
                SceneManager.LoadScene(w[1]);
                break;
            case "gui":
                StandIn.ClickGUI(w[1]);
                break;
            case "print":
                Print(w[1]);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        StandIn.Frame(FrameTime);
        return true;
    }

    /// <summary>
    /// A UI click: the method gets its argument as the button would hand it, then SendMessage calls it. With more
    /// arguments, as the object's own scripts would call it, the script that has the method is called with them.
    /// </summary>
    static void Click(string objectName, string method, string[] args)
    {
        GameObject go = StandIn.Find(objectName);
        if (go == null)
        {
            Console.WriteLine(objectName + " not found");
            return;
        }
        var found = go.GetComponents<MonoBehaviour>()
            .Select(c => new { c, m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) })
            .FirstOrDefault(x => x.m != null && x.m.GetParameters().Length == Math.Max(args.Length, 1));
        object[] values = found == null ? args : found.m.GetParameters().Zip(args, (p, arg) => Value(p.ParameterType, arg)).ToArray();
        if (found != null && values.Length > 1) found.m.Invoke(found.c, values);
        else go.SendMessage(method, values.FirstOrDefault());
    }

    static object Value(Type type, string arg)
    {
        if (type.IsEnum) return Enum.Parse(type, arg);
        if (typeof(Component).IsAssignableFrom(type)) return StandIn.Find(arg)?.GetComponent(type);
        return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The object's world position and active state, with its layer (when not 0), camera near plane, animator speed,
    /// label's text and font and toggle's value where it has them.
    /// </summary>
    static void Print(string name)
    {
        GameObject go = StandIn.Find(name);
        if (go == null)
        {
            Console.WriteLine(name + " not found");
            return;
        }
        string line = name + " at " + go.transform.position + (go.activeInHierarchy ? " active" : " inactive");
        UILabel label = go.GetComponent<UILabel>();
        Text text = go.GetComponent<Text>();
        if (label != null) line += " text \"" + label.text + "\"" + (label.bitmapFont != null ? " font " + label.bitmapFont.name : "");
        if (text != null) line += " text \"" + text.text + "\"" + (text.font != null ? " font " + text.font.name : "");
        if (go.layer != 0) line += " layer " + go.layer;
        Camera cam = go.GetComponent<Camera>();
        if (cam != null) line += " near " + cam.nearClipPlane;
        Animator anim = go.GetComponent<Animator>();
        if (anim != null) line += " speed " + anim.speed;
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null) line += " toggle " + toggle.value;
        Console.WriteLine(line);
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>Splits on spaces; "double quotes" keep a name with spaces together.</summary>
    static string[] Split(string line)
    {
        return line.Split('"').SelectMany((part, i) => i % 2 == 1 ? new[] { part } : part.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
    }
}
