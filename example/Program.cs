using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the app: loads the scene, lets 10 seconds of frames pass (start and the News page), then
/// reads commands, one a line:
///   call Component.method [args]   call a script's method as a scene button or animation event would
///   call Component.method file.png a picture file, where the method takes a Texture2D (the album)
///   tap path                       tap an object (press, select it, release and run its Button listeners)
///   type path text                 tap an InputField and type into it
///   choose path N                  choose option N of the Dropdown at path
///   animate path state             put the Animator at path into a state, as its clip would
///   drag x1 y1 x2 y2 [Component.method]  press, move over 10 frames and release; the method is
///                                  the drag trigger the dragged object carries, if any
///   camera file                    the picture the device camera shows
///   wait seconds                   let time pass
///   print path | Component.field   an object's active state, Animator and text, or a script's field
///   quit
/// A path names an object from the root, e.g. "menuC[1]" or "Main Camera"; "#i" is the child at index i.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Load(SceneBuilder.Build);
        Host.Wait(10);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            var parts = line.Split(' ', 2);
            var rest = parts.Length > 1 ? parts[1] : "";
            try
            {
                switch (parts[0])
                {
                    case "call":
                        var words = rest.Split(' ');
                        var dot = words[0].LastIndexOf('.');
                        Host.Call((MonoBehaviour)Script(words[0].Substring(0, dot)), words[0].Substring(dot + 1), words.Skip(1).ToArray());
                        break;
                    case "tap": Host.Tap(Object(rest)); break;
                    case "type":
                        var split = rest.Split(' ', 2);
                        Host.TypeText(Object(split[0]).GetComponent<InputField>(), split.Length > 1 ? split[1] : "");
                        break;
                    case "choose":
                        var choice = rest.Split(' ');
                        Object(choice[0]).GetComponent<Dropdown>().value = int.Parse(choice[1]);
                        break;
                    case "animate":
                        var state = rest.Split(' ');
                        Object(state[0]).GetComponent<Animator>().Play(state[1]);
                        break;
                    case "drag":
                        var d = rest.Split(' ');
                        var p = d.Take(4).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                        Host.Press(p[0], p[1]);
                        for (int i = 1; i <= 10; i++) { Host.MoveTo(p[0] + (p[2] - p[0]) * i / 10, p[1] + (p[3] - p[1]) * i / 10); Host.Frame(); }
                        if (d.Length > 4)
                            Host.Call((MonoBehaviour)Script(d[4].Substring(0, d[4].LastIndexOf('.'))), d[4].Substring(d[4].LastIndexOf('.') + 1));
                        Host.Release();
                        break;
                    case "camera": Host.CameraPicture = rest; break;
                    case "wait": Host.Wait(float.Parse(rest, CultureInfo.InvariantCulture)); continue;
                    case "print": Console.WriteLine(Describe(rest)); continue;
                    case "quit": return;
                    default: Console.WriteLine("unknown command: " + parts[0]); continue;
                }
            }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
            Host.Frame();
        }
    }

    static Component Script(string type) =>
        Host.AllComponents().FirstOrDefault(c => c.GetType().Name == type) ?? throw new ArgumentException("no script " + type);

    static GameObject Object(string path) => Host.Find(path) ?? throw new ArgumentException("no object " + path);

    static string Describe(string what)
    {
        var dot = what.IndexOf('.');
        if (dot > 0 && Host.AllComponents().Any(c => c.GetType().Name == what.Substring(0, dot)))
        {
            object value = Script(what.Substring(0, dot));
            foreach (var name in what.Substring(dot + 1).Split('.'))
            {
                var type = value.GetType();
                var f = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                value = f != null ? f.GetValue(value) : type.GetProperty(name).GetValue(value);
            }
            return value is GameObject g ? Describe(g) : value is Component c ? Describe(c.gameObject) : value + "";
        }
        return Describe(Object(what));
    }

    static string Describe(GameObject go)
    {
        var text = go.TryGetComponent(out Text t) ? t.text : go.TryGetComponent(out InputField f) ? f.text : null;
        var parameters = go.TryGetComponent(out Animator a) ? (System.Collections.Generic.Dictionary<string, object>)typeof(Animator)
            .GetField("m_Parameters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(a) : null;
        var animator = a != null ? " [" + a.currentState + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)) + "]" : "";
        return go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + animator + (text != null ? ": " + text : "");
    }
}
