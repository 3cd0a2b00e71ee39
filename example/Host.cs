/*
 * Drives the game from text commands. Boot resets the host, points it at the prefs and resources,
 * registers the prefab and scene builders and loads StartScene. After that, each Run call splits
 * one line into words, checks the argument count against Usage and dispatches to a handler.
 * Handlers look objects up by name or path through Find, then ask UnityHost to send messages, set
 * input state or step frames, or invoke UI and event-system callbacks directly. All output goes to
 * Out, including usage lines, missing-object notices and exception reports. An exception inside a
 * command is caught and reported, so the session continues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: sets the engine stand-in up with the game's scenes and prefabs, and
/// carries out typed commands (frames, clicks, touches, contacts, animation events, inspection).
/// </summary>
public static class Host
{
    /// <summary>
    /// Every line of output is written here, so assigning another writer before calling Run
    /// captures the session, for example into a StringWriter.
    /// </summary>
    public static TextWriter Out = Console.Out;

    /// <summary>Starts afresh: prefs and resources located, prefabs and scenes registered, StartScene loaded and one frame run.</summary>
    public static void Boot(string prefsPath = null)
    {
        // Reset runs before the paths are set, so the values assigned below land on the reset
        // host.
        UnityHost.Reset();
        // The prefs location is chosen by precedence: the argument first, then the GAME_PREFS
        // environment variable, then game.prefs in the current directory.
        UnityHost.PrefsPath = prefsPath ?? Environment.GetEnvironmentVariable("GAME_PREFS") ?? Path.Combine(Environment.CurrentDirectory, "game.prefs");
        // The GAME_RESOURCES environment variable, when set, replaces the folder search that
        // FindResources does.
        UnityHost.ResourcesPath = Environment.GetEnvironmentVariable("GAME_RESOURCES") ?? FindResources();
        Prefabs.RegisterAll();
        StartScene.Register();
        LevelScenes.Register();
        // StartScene.Register must have run before this line, so that a builder is registered
        // under this name for LoadScene to use.
        SceneManager.LoadScene("StartScene");
        // One frame follows the load, as in the load command, so the new scene has been stepped
        // once before the first command arrives.
        UnityHost.Frame();
    }

    /// <summary>src/Assets/Resources, found in the nearest folder above the program that holds it.</summary>
    static string FindResources()
    {
        // Climbs from the program's folder towards the filesystem root and returns the first
        // src/Assets/Resources it finds. This lets a build output folder nested inside the project
        // use the project's resources.
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string path = Path.Combine(dir.FullName, "src", "Assets", "Resources");
            if (Directory.Exists(path)) return path;
        }
        // With no match, a relative path is returned, which resolves against the current directory
        // when it is used.
        return Path.Combine("src", "Assets", "Resources");
    }

    /// <summary>Runs one command line; false once the program should end (quit).</summary>
    public static bool Run(string line)
    {
        // For example, click "Play Button" splits into the two words click and Play Button.
        List<string> words = Split(line);
        // A blank or all-space line does nothing and keeps the session going.
        if (words.Count == 0) return true;
        string command = words[0];
        List<string> args = words.Skip(1).ToList();
        // The required argument count is the usage text's word count, minus bracketed optional
        // words and minus the command itself. For example, "mouse <down|up> <x> <y> [object]" has
        // four unbracketed words, so three arguments are required. Commands absent from Usage,
        // such as quit and prefs, skip this check.
        if (Usage.TryGetValue(command, out string usage) && args.Count < usage.Split(' ').Count(w => !w.StartsWith("[")) - 1)
        {
            Out.WriteLine("usage: " + usage);
            return true;
        }
        // Parse errors and exceptions thrown by game code land in the catch below and are
        // reported, so a failing command never ends the session.
        try
        {
            switch (command)
            {
                case "quit":
                    // Only quit returns false; every other path returns true, including unknown
                    // commands and errors.
                    return false;
                case "load":
                    // The arguments are rejoined with spaces, so a scene name such as killer mode
                    // works without quotes.
                    SceneManager.LoadScene(string.Join(" ", args));
                    UnityHost.Frame();
                    break;
                case "frames":
                    // For example, frames 50 0.1 steps 50 frames of 0.1 s each, five seconds of
                    // game time. Without the second argument, each frame is 0.02 s. The loop stops
                    // early once UnityHost reports that a quit was requested.
                    int n = int.Parse(args[0], CultureInfo.InvariantCulture);
                    float seconds = args.Count > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 0.02f;
                    for (int i = 0; i < n && !UnityHost.QuitRequested; i++) UnityHost.Frame(seconds);
                    break;
                case "call":
                    Call(args[0], args[1], args.Skip(2).ToList());
                    break;
                case "click":
                    Click(string.Join(" ", args));
                    break;
                case "mouse":
                    // The first argument counts as a press only when it is exactly down; any other
                    // word is a release.
                    Mouse(args[0] == "down", float.Parse(args[1], CultureInfo.InvariantCulture), float.Parse(args[2], CultureInfo.InvariantCulture), args.Count > 3 ? args[3] : null);
                    break;
                case "drag":
                    Drag(args[0], args[1]);
                    break;
                case "trigger":
                    Trigger(args[0], args[1]);
                    break;
                case "leave":
                    Leave(args[0], args[1]);
                    break;
                case "collide":
                    Collide(args[0], args[1], float.Parse(args[2], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(string.Join(" ", args));
                    break;
                case "prefs":
                    foreach (KeyValuePair<string, object> p in UnityHost.Prefs())
                        Out.WriteLine(p.Key + "=" + System.Convert.ToString(p.Value, CultureInfo.InvariantCulture));
                    break;
                default:
                    Out.WriteLine("unknown command " + command);
                    break;
            }
        }
        catch (Exception e)
        {
            Report(e);
        }
        return true;
    }

    /// <summary>
    /// Only commands listed here get the argument-count check in Run, and this text is what is
    /// printed when too few arguments are given.
    /// </summary>
    static readonly Dictionary<string, string> Usage = new Dictionary<string, string>
    {
        { "load", "load <scene>" },
        { "frames", "frames <n> [seconds]" },
        { "call", "call <object> <method> [args...]" },
        { "click", "click <object>" },
        { "mouse", "mouse <down|up> <x> <y> [object]" },
        { "drag", "drag <object> <target>" },
        { "trigger", "trigger <object> <other>" },
        { "leave", "leave <object> <other>" },
        { "collide", "collide <object> <other> <speed>" },
        { "show", "show <object>" },
    };

    /// <summary>Words separated by spaces; "double quotes" keep spaces in one word.</summary>
    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = null;
        bool quoted = false;
        foreach (char c in line.Trim())
        {
            // A quote toggles quoting and starts a word even if nothing follows, so a pair of
            // empty quotes yields an empty word. Quote characters themselves are dropped, so a"b
            // c" gives the single word ab c.
            if (c == '"') { quoted = !quoted; word = word ?? new StringBuilder(); }
            else if (char.IsWhiteSpace(c) && !quoted) { if (word != null) words.Add(word.ToString()); word = null; }
            else (word = word ?? new StringBuilder()).Append(c);
        }
        // Flushes the last word, since a trimmed line has no separator after its final word.
        if (word != null) words.Add(word.ToString());
        return words;
    }

    static void Report(Exception e)
    {
        // Exceptions thrown by methods invoked through reflection arrive wrapped, and the inner
        // one carries the game's own type and message.
        if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
        Out.WriteLine(e.GetType().Name + ": " + e.Message);
        // Only the first three stack lines are printed, which keeps each report short.
        foreach (string l in (e.StackTrace ?? string.Empty).Split('\n').Take(3)) Out.WriteLine(l.TrimEnd());
    }

    /// <summary>
    /// A live object by name or path ("Parent/Child", where a part may also be a child's index),
    /// active or not; an active one is preferred when several match. Null when none.
    /// </summary>
    public static GameObject Find(string nameOrPath)
    {
        // For example, Canvas/PanelPower/Rotate/btnAdd picks the Rotate row's button out of
        // several objects named btnAdd.
        string[] parts = nameOrPath.Split('/');
        List<GameObject> found = new List<GameObject>();
        // Each object from UnityHost.SceneObjects whose name equals the first part starts a walk
        // down the remaining parts.
        foreach (GameObject go in UnityHost.SceneObjects())
        {
            if (go.name != parts[0]) continue;
            Transform t = go.transform;
            for (int i = 1; i < parts.Length && t != null; i++)
            {
                string part = parts[i];
                Transform next = null;
                foreach (Transform child in t)
                    if (child.name == part) { next = child; break; }
                // A child name match is tried before a numeric index, so a child literally named 0
                // wins over the first child. An index that is out of range ends the walk with no
                // match.
                if (next == null && int.TryParse(part, out int index) && index >= 0 && index < t.childCount) next = t.GetChild(index);
                t = next;
            }
            if (t != null) found.Add(t.gameObject);
        }
        // Among the matches, the first one active in the hierarchy wins, else the first match at
        // all, else null.
        return found.FirstOrDefault(g => g.activeInHierarchy) ?? found.FirstOrDefault();
    }

    /// <summary>
    /// Works like Find but prints a notice on a miss, so each handler can simply return on null.
    /// </summary>
    static GameObject Need(string nameOrPath)
    {
        GameObject go = Find(nameOrPath);
        if (go == null) Out.WriteLine("no object " + nameOrPath);
        return go;
    }

    static string PathOf(Transform t)
    {
        // Builds the full path from the root, in the form Find accepts back.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>A public method on one of the object's components, arguments converted to its parameter types.</summary>
    static void Call(string objectName, string methodName, List<string> args)
    {
        GameObject go = Need(objectName);
        if (go == null) return;
        foreach (Component c in go.GetComponents<Component>())
        {
            // Components are tried in GetComponents order. The first public instance method with
            // this name whose parameters beyond the given arguments are all optional is the one
            // used.
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x =>
                x.Name == methodName && args.Count <= x.GetParameters().Length &&
                x.GetParameters().Skip(args.Count).All(p => p.IsOptional));
            if (m == null) continue;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
                values[i] = i < args.Count ? ConvertArg(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
            object result = m.Invoke(c, values);
            // An IEnumerator result is started as a coroutine on its own component when that
            // component is a MonoBehaviour. Any other result of a non-void method is printed.
            if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            else if (m.ReturnType != typeof(void)) Out.WriteLine(result);
            return;
        }
        Out.WriteLine("no method " + methodName + " on " + objectName);
    }

    /// <summary>
    /// Colors are written r,g,b or r,g,b,a, so 1,0,0 gives opaque red. Enums match
    /// case-insensitively. Other types go through Convert.ChangeType in invariant culture, so 2.5
    /// always reads as two and a half.
    /// </summary>
    static object ConvertArg(string text, Type type)
    {
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(bool)) return bool.Parse(text);
        if (type == typeof(Color))
        {
            float[] c = text.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1);
        }
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Click(string objectName)
    {
        GameObject go = Need(objectName);
        if (go == null) return;
        // Before onClick is invoked directly, only the Button's enabled flag and the object's
        // activeInHierarchy are checked; no pointer event is simulated.
        Button button = go.GetComponent<Button>();
        if (button == null) Out.WriteLine("no button on " + objectName);
        else if (!button.enabled || !go.activeInHierarchy) Out.WriteLine(objectName + " is not clickable");
        else button.onClick.Invoke();
    }

    static void Mouse(bool down, float x, float y, string objectName)
    {
        GameObject go = null;
        // If an object is named but not found, nothing changes. With no object given, only the
        // mouse state is set, for code that polls input on later frames.
        if (objectName != null && (go = Need(objectName)) == null) return;
        // The position and button are set before the message is sent, so handlers that read Input
        // see the new state.
        UnityHost.SetMouse(new Vector3(x, y, 0));
        UnityHost.SetMouseButton(down);
        string method = down ? "OnMouseDown" : "OnMouseUp";
        if (go != null && UnityHost.Send(go, method) == 0) Out.WriteLine("no method " + method + " on " + objectName);
    }

    static void Drag(string objectName, string targetName)
    {
        GameObject go = Need(objectName), target = Need(targetName);
        if (go == null || target == null) return;
        // The event takes the current mouse position, so a preceding mouse command sets where the
        // drag appears to happen.
        PointerEventData data = new PointerEventData(EventSystem.current) { position = Input.mousePosition, pointerDrag = go };
        // Handlers run in the order of a completed drop: begin and a single drag on the dragged
        // object, drop on the target, then end on the dragged object.
        foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
        foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
        foreach (IDropHandler h in target.GetComponents<IDropHandler>()) h.OnDrop(data);
        foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
    }

    static void Trigger(string objectName, string otherName)
    {
        GameObject go = Need(objectName), other = Need(otherName);
        if (go == null || other == null) return;
        // The other object's Collider2D is the argument, and its isTrigger flag is not checked
        // here.
        Collider2D collider = other.GetComponent<Collider2D>();
        if (collider == null) Out.WriteLine("no collider on " + otherName);
        else if (UnityHost.Send(go, "OnTriggerEnter2D", collider) == 0) Out.WriteLine("no method OnTriggerEnter2D on " + objectName);
    }

    /// <summary>Ends a contact: OnTriggerExit2D on the object when the other's collider is a
    /// trigger, else OnCollisionExit2D on both.</summary>
    static void Leave(string objectName, string otherName)
    {
        GameObject a = Need(objectName), b = Need(otherName);
        if (a == null || b == null) return;
        Collider2D collider = b.GetComponent<Collider2D>();
        // The count adds the results of both sends, so the notice appears only when neither object
        // handled the exit.
        int called = collider != null && collider.isTrigger ? UnityHost.Send(a, "OnTriggerExit2D", collider)
            : UnityHost.Send(a, "OnCollisionExit2D", new Collision2D(b, Vector2.zero)) + UnityHost.Send(b, "OnCollisionExit2D", new Collision2D(a, Vector2.zero));
        if (called == 0) Out.WriteLine("no method OnTriggerExit2D or OnCollisionExit2D on " + objectName + " or " + otherName);
    }

    /// <summary>Each side gets a Collision2D about the other: the other's velocity relative to it
    /// (towards it, of the given magnitude) and one contact at the midpoint; OnCollisionEnter2D,
    /// then OnCollisionStay2D as on the next physics step while they still touch.</summary>
    static void Collide(string objectName, string otherName, float speed)
    {
        GameObject a = Need(objectName), b = Need(otherName);
        if (a == null || b == null) return;
        Vector2 pa = a.transform.position, pb = b.transform.position;
        // dir points from the other object to this one. For example, with a at (0,0), b at (3,4)
        // and speed 10, dir is (-0.6,-0.8). a then receives relative velocity (-6,-8), b moving
        // towards it, and b receives (6,8).
        Vector2 dir = pa - pb;
        // Coincident positions would give a zero vector, so right is used instead.
        dir = dir.magnitude > 0 ? dir.normalized : Vector2.right;
        // The single contact sits at the midpoint, (1.5,2) in the example above.
        ContactPoint2D contact = new ContactPoint2D((pa + pb) / 2);
        int called = UnityHost.Send(a, "OnCollisionEnter2D", new Collision2D(b, dir * speed, contact))
            + UnityHost.Send(b, "OnCollisionEnter2D", new Collision2D(a, -dir * speed, contact));
        if (called == 0) Out.WriteLine("no method OnCollisionEnter2D on " + objectName + " or " + otherName);
        // The stay messages are sent even when neither object had an enter handler, and they are
        // not counted.
        UnityHost.Send(a, "OnCollisionStay2D", new Collision2D(b, dir * speed, contact));
        UnityHost.Send(b, "OnCollisionStay2D", new Collision2D(a, -dir * speed, contact));
    }

    /// <summary>The object's active state, then one line per UI value in its hierarchy.</summary>
    static void Show(string objectName)
    {
        GameObject go = Need(objectName);
        if (go == null) return;
        // Adds (parent inactive) when the object itself is on but an ancestor is off.
        Out.WriteLine(PathOf(go.transform) + " active=" + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (parent inactive)" : ""));
        ShowValues(go.transform);
    }

    /// <summary>
    /// Walks the whole hierarchy depth-first, each parent before its children, with inactive
    /// objects marked.
    /// </summary>
    static void ShowValues(Transform t)
    {
        string path = PathOf(t) + (t.gameObject.activeInHierarchy ? "" : " (inactive)");
        foreach (Component c in t.GetComponents<Component>())
        {
            // Each component is labelled by the first matching type in this chain; components of
            // other types print nothing.
            if (c is Text text) Out.WriteLine(path + " Text \"" + text.text + "\"");
            else if (c is Image image) Out.WriteLine(path + " Image enabled=" + image.enabled + " fillAmount=" + image.fillAmount.ToString(CultureInfo.InvariantCulture));
            else if (c is Button button) Out.WriteLine(path + " Button enabled=" + button.enabled);
            else if (c is Toggle toggle) Out.WriteLine(path + " Toggle isOn=" + toggle.isOn);
            else if (c is Slider slider) Out.WriteLine(path + " Slider value=" + slider.value.ToString(CultureInfo.InvariantCulture));
        }
        foreach (Transform child in t) ShowValues(child);
    }
}
