// The host's part: loads a scene through Escenas, runs the engine loop, turns typed lines into
// what a player's clicks, touches and the engine's collisions would do, and prints what a screen
// would show. Usage: dotnet run --project example -- [scene] [prefs file]
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input and drives the engine with them. Main loads saved
/// preferences, installs a loader that prints the scene name before Escenas builds it, loads the
/// first scene, and then feeds each non-blank line not starting with # to Run. Run dispatches on
/// the first word. press and show resolve names through ScriptType, Script and Object, and call
/// methods or read members by reflection. Results are printed through Format. An exception from a
/// command is printed and the loop goes on; preferences are written back only once input ends.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // Invariant culture makes float.Parse, Convert and printed numbers use a dot, so "wait
        // 0.5" reads the same on any machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string prefs = args.Length > 1 ? args[1] : "prefs.txt";
        PlayerPrefs.Load(prefs);
        // The loader has to be set before LoadScene, because that first load already goes through
        // it.
        Engine.Loader = name => { Console.WriteLine("[scene " + name + "]"); Escenas.Cargar(name); };
        Engine.LoadScene(args.Length > 0 ? args[0] : "Level1");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Invoke wraps an exception thrown inside the called method in a
            // TargetInvocationException, so the catch prints the inner exception's message
            // instead.
            try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) { Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message); }
        }
        PlayerPrefs.Save(prefs);
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                Engine.Run(float.Parse(w[1]));
                break;
            case "press":
                // Every word after the target becomes one argument, so "press X.Say hello world"
                // passes "hello world". With no extra words the argument is null, and Press looks
                // for a parameterless method.
                Press(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null);
                break;
            case "hit":
                Collider2D other = Object(w[2]).GetComponent<Collider2D>() ?? throw new Exception(w[2] + " has no collider");
                Engine.Trigger(Object(w[1]), other);
                Console.WriteLine("ok");
                break;
            case "tap":
                // The touch lives for exactly one frame: it is added, one frame runs, and then the
                // list is cleared so later frames don't see it again.
                Input.touches.Add(new Touch { phase = TouchPhase.Began, position = Object(w[1]).transform.position });
                Engine.Frame();
                Input.touches.Clear();
                Console.WriteLine("ok");
                break;
            case "show":
                Show(string.Join(" ", w.Skip(1)));
                break;
            default:
                throw new Exception("commands: wait S, press Component.Method [arg], press Name.SetActive true|false, press Name.isOn true|false, hit Object Other, tap Object, show Name, show Component.field");
        }
    }

    static GameObject Object(string name) => Engine.Find(name) ?? throw new Exception("no object " + name);

    /// <summary>
    /// Searches the game's assembly and the engine's for the first Component type with this simple
    /// name. Returns null when none matches.
    /// </summary>
    static Type ScriptType(string name) =>
        new[] { typeof(Escenas).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

    /// <summary>
    /// OrderBy is stable, so a component on an active object wins over one on an inactive object,
    /// and scene order decides within each group.
    /// </summary>
    static Component Script(Type type) =>
        Engine.Objects.OrderBy(g => g.activeInHierarchy ? 0 : 1).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
        ?? throw new Exception("no " + type.Name + " in the scene");

    static void Press(string target, string arg)
    {
        // With no dot, dot is -1 and Substring throws. Main catches and prints that error.
        int dot = target.LastIndexOf('.');
        string owner = target.Substring(0, dot), method = target.Substring(dot + 1);
        Type type = ScriptType(owner);
        // Object names are checked before script types, so SetActive and isOn reach a GameObject
        // even when a component type has the same name.
        if (method == "SetActive" && Engine.Find(owner) != null)
        {
            Object(owner).SetActive(bool.Parse(arg));
            Console.WriteLine("ok");
            return;
        }
        if (method == "isOn" && Engine.Find(owner)?.GetComponent<Toggle>() is Toggle toggle)
        {
            toggle.isOn = bool.Parse(arg);
            Console.WriteLine("ok");
            return;
        }
        if (type == null) throw new Exception("no component " + owner);
        // Takes the first public instance method with this name and with zero parameters when arg
        // is null, or one parameter otherwise. Overloads with the same count are not told apart.
        MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new Exception("no public method " + target);
        // Convert turns the text into the parameter's type.
        object[] values = arg == null ? new object[0] : new[] { Convert(arg, info.GetParameters()[0].ParameterType) };
        object result = info.Invoke(Script(type), values);
        // Invoke returns null for a void method, and that prints as ok.
        Console.WriteLine(result == null ? "ok" : Format(result));
    }

    /// <summary>
    /// Enums are parsed by member name. Other types go through ChangeType, so "2.5" becomes float
    /// 2.5.
    /// </summary>
    static object Convert(string text, Type type) =>
        type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    static void Show(string name)
    {
        string[] path = name.Split('.');
        // Component.field, or Object.Component.field for one object's script
        bool ofObject = path.Length > 2 && ScriptType(path[0]) == null;
        // A single word gives no type and falls through to the object display.
        Type type = path.Length > 1 ? ScriptType(path[ofObject ? 1 : 0]) : null;
        if (type != null)
        {
            object value = ofObject ? Object(path[0]).GetComponent(type) : Script(type);
            foreach (string member in path.Skip(ofObject ? 2 : 1))
            {
                Type t = value.GetType();
                // Each step tries a field, public or not, and then a public property. If neither
                // exists, value becomes null: it prints as null at the end, or throws at the next
                // step's GetType.
                value = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(value)
                    ?? t.GetProperty(member)?.GetValue(value);
            }
            Console.WriteLine(name + " = " + Format(value));
            return;
        }
        GameObject go = Object(name);
        Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + go.transform.position);
        if (go.GetComponent<Text>() is Text text) Console.WriteLine("  Text: \"" + text.text + "\" color " + text.color);
        if (go.GetComponent<Image>() is Image image) Console.WriteLine("  Image: fill " + image.fillAmount.ToString("0.00") + ", sprite " + Format(image.sprite) + ", color " + image.color);
        if (go.GetComponent<Button>() is Button button) Console.WriteLine("  Button: " + (button.interactable ? "interactable" : "not interactable"));
        if (go.GetComponent<Toggle>() is Toggle toggle) Console.WriteLine("  Toggle: " + (toggle.isOn ? "on" : "off"));
        // Children are marked by activeSelf, so a child shows as inactive only when its own flag
        // is off.
        if (go.transform.childCount > 0)
            Console.WriteLine("  children (" + go.transform.childCount + "): " + string.Join(", ",
                go.transform.Cast<Transform>().Select(c => c.name + (c.gameObject.activeSelf ? "" : " (inactive)"))));
    }

    /// <summary>
    /// Unity objects use their bool conversion, so destroyed ones print as null. string is matched
    /// before IEnumerable because strings are enumerable. Collections print element by element
    /// through this same method.
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        UnityEngine.Object o => o ? o.name : "null",
        string s => "\"" + s + "\"",
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
