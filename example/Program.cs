// The start: does the engine's part for the game's clients in one process. It fills the registries from the
// layout, starts client 1 at the scene named on the command line and reads one command a line from standard
// input: client N, type OBJECT TEXT, click OBJECT METHOD [ARG], tap OBJECT [CAMERA], frames N [DT], show.
// An object is named by its name, or NAME#K for the K-th object of that name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each input line is one command on the current client. Any exception, such as a missing
    /// argument or a bad number, is printed as a rejection, and the loop goes on to the next line.
    /// </summary>
    static void Main(string[] args)
    {
        // Parsing and printing use the invariant culture, so "0.5" always parses as a half and
        // vectors print with dots.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // This runs before the first World.Start because objects made while no world runs become
        // prefabs, not scene objects.
        布局.注册();
        string scene = args.Length > 0 ? args[0] : "登陆界面_大混战";
        // The dictionary is sorted by client number, so frames steps the clients in ascending
        // order.
        var clients = new SortedDictionary<int, World> { [1] = World.Start(1, scene) };
        int current = 1;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) continue;
            World w = clients[current];
            try
            {
                switch (p[0])
                {
                    case "client":
                        current = int.Parse(p[1]);
                        // A client first named by this command starts at the same scene as client
                        // 1. Naming an existing client only switches to it.
                        if (!clients.ContainsKey(current)) clients[current] = World.Start(current, scene);
                        break;
                    case "type":
                        w.Run(() => Find(w, p[1]).GetComponent<InputField>().text = string.Join(" ", p.Skip(2)));
                        break;
                    case "click":
                        w.Run(() => Click(w, p[1], p[2], p.Length > 3 ? p[3] : null));
                        break;
                    case "tap":
                        // "-" taps empty space. Without a camera object, the tap goes through
                        // Camera.main.
                        w.Run(() => EasyTouch.Tap(p[1] == "-" ? null : Find(w, p[1]),
                            p.Length > 2 ? Find(w, p[2]).GetComponent<Camera>() : Camera.main));
                        break;
                    case "frames":
                        // Each round steps every client by one frame before the next round begins.
                        // With clients 1 and 2, "frames 3 0.1" runs frames in the order 1, 2, 1,
                        // 2, 1, 2, each with deltaTime 0.1.
                        float dt = p.Length > 2 ? float.Parse(p[2]) : 0.02f;
                        for (int i = 0; i < int.Parse(p[1]); i++)
                            foreach (World c in clients.Values) c.Frame(dt);
                        break;
                    case "show":
                        Show(w);
                        break;
                    default:
                        throw new ArgumentException("不认识的命令: " + p[0]);
                }
            }
            catch (Exception e)
            {
                // Methods invoked through reflection wrap their exceptions, so the inner
                // exception's message is the one shown.
                Console.WriteLine("拒绝: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
            }
        }
    }

    /// <summary>
    /// "Cube#2" skips one match and returns the second object named Cube in world order. A plain
    /// name gives the first match, and hidden objects count too.
    /// </summary>
    static GameObject Find(World w, string name)
    {
        string[] parts = name.Split('#');
        int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
        return w.Objects.Where(o => o.name == parts[0]).Skip(k - 1).FirstOrDefault()
            ?? throw new ArgumentException("没有这个物体: " + name);
    }

    static GameObject Active(World w, string name)
    {
        GameObject o = Find(w, name);
        return o.activeInHierarchy ? o : throw new ArgumentException(name + " 没有显示");
    }

    /// <summary>The UI event bound to OBJECT: the public METHOD of a component on it or on a parent.</summary>
    static void Click(World w, string name, string method, string arg)
    {
        GameObject o = Active(w, name);
        Button button = o.GetComponent<Button>();
        // Only a Button that is present and not interactable blocks the click; objects without a
        // Button can always be clicked.
        if (button && !button.interactable) throw new ArgumentException(name + " 不可点");
        // The search covers the object first, then each parent upward. On each object, the first
        // component with a public instance method of that name is invoked, and the search stops.
        // An overloaded name makes GetMethod throw, which is printed as a rejection.
        for (Transform t = o.transform; t; t = t.parent)
            foreach (MonoBehaviour c in t.gameObject.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
                if (m == null) continue;
                // Every parameter gets the same argument text, converted to its own type.
                m.Invoke(c, m.GetParameters().Select(q => Argument(w, q.ParameterType, arg)).ToArray());
                return;
            }
        throw new ArgumentException(name + " 上没有 " + method);
    }

    static object Argument(World w, Type type, string arg)
    {
        // A missing argument arrives here as null. Parsing it as bool, float or Vector2 then
        // throws, while a string parameter receives null.
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type == typeof(float)) return float.Parse(arg);
        if (type == typeof(Vector2)) return new Vector2(float.Parse(arg.Split(',')[0]), float.Parse(arg.Split(',')[1]));
        if (type == typeof(GameObject)) return Active(w, arg);
        if (type == typeof(InputField)) return Active(w, arg).GetComponent<InputField>();
        return arg;
    }

    static void Show(World w)
    {
        Console.WriteLine("场景 " + w.Scene + (w.HasQuit ? "（已退出）" : ""));
        foreach (GameObject o in w.Objects.Where(o => o.activeInHierarchy))
        {
            string s = o.name + " " + o.transform.position + " 缩放" + o.transform.localScale;
            // SpriteRenderer is matched before Renderer, so a sprite shows its own color rather
            // than its material's.
            foreach (Component c in o.GetComponents<Component>())
                s += c switch
                {
                    Text t => " 文字「" + t.text.Replace("\n", " ") + "」" + t.color,
                    InputField f => " 输入「" + f.text + "」",
                    Image i => " 颜色" + i.color + " 填充" + i.fillAmount.ToString("0.##"),
                    Button b => " 可点=" + b.interactable,
                    SpriteRenderer r => " 颜色" + r.color,
                    Renderer r => " 颜色" + r.material.color,
                    _ => ""
                };
            Console.WriteLine(s);
        }
    }
}
