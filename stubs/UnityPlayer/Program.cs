// Stand-in of the Unity player (headless): boots the game and plays the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    internal const int FramesPerCommand = 5;

    // Creates the boot object, whose Awake starts the game, and runs frames until the first screen is up.
    public static void Boot()
    {
        new GameObject("ClientMain").AddComponent<ClientMain>();
        Frames(FramesPerCommand);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.IsQuitting; i++)
        {
            Engine.RunFrame();
        }
    }

    public static void Wait(float seconds)
    {
        Engine.RunFor(seconds);
    }

    // One line for each shown control of every active object: its path, its kind and its value.
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<GameObject, string> entry in ActiveObjects())
        {
            foreach (Component c in entry.Key.GetComponents<Component>())
            {
                string value = Describe(c);
                if (value != null)
                {
                    sb.Append(entry.Value).Append(" [").Append(c.GetType().Name).Append("] ").Append(value).Append('\n');
                }
            }
        }
        return sb.ToString();
    }

    private static string Describe(Component c)
    {
        if (!(c is Behaviour b) || !b.enabled)
        {
            return null;
        }
        string state = c is Selectable s && !s.IsInteractable() ? " not interactable" : "";
        switch (c)
        {
            case Text t: return Quote(t.text);
            case InputField f: return Quote(f.text) + state;
            case Toggle t: return (t.isOn ? "on" : "off") + state;
            case Slider slider: return slider.value.ToString("0.###", CultureInfo.InvariantCulture) + state;
            case Button _: return state.Length == 0 ? "interactable" : state.TrimStart();
            default: return null;
        }
    }

    private static string Quote(string text)
    {
        return "\"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"";
    }

    // Clicks as the player would: pointer enter, down, up and click to the UI handlers at or above the object;
    // without any, a world object's OnMouseDown.
    public static bool Click(string path)
    {
        GameObject go = FindPath(path);
        if (go == null)
        {
            return false;
        }
        GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
        if (clickHandler == null && ExecuteEvents.GetEventHandler<IPointerDownHandler>(go) == null
            && ExecuteEvents.GetEventHandler<IPointerUpHandler>(go) == null)
        {
            return ClickWorldObject(go, path);
        }
        PointerEventData data;
        GameObject pressed = Press(go, out data) ?? clickHandler;
        ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
        if (clickHandler != null && pressed == clickHandler)
        {
            ExecuteEvents.Execute(clickHandler, data, ExecuteEvents.pointerClickHandler);
            Selectable control = clickHandler.GetComponents<Selectable>().FirstOrDefault(s => s is IPointerClickHandler);
            if (control != null && !control.IsInteractable())
            {
                Console.WriteLine("error: " + path + " is not interactable");
                return false;
            }
        }
        return true;
    }

    // Pointer enter, then down to the first handler at or above the object, which it returns.
    private static GameObject Press(GameObject go, out PointerEventData data)
    {
        Vector3 at = go.transform.position;
        data = new PointerEventData(EventSystem.current) { position = new Vector2(at.x, at.y) };
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
        }
        return ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
    }

    // A long press: pointer down, frames for that long, pointer up.
    public static bool Hold(string path, float seconds)
    {
        GameObject go = FindPath(path);
        PointerEventData data = null;
        GameObject pressed = go == null ? null : Press(go, out data);
        if (pressed == null)
        {
            Console.WriteLine("error: nothing to hold at " + path);
            return false;
        }
        Wait(seconds);
        ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
        return true;
    }

    private static bool ClickWorldObject(GameObject go, string path)
    {
        bool found = false;
        foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>().Where(m => m.isActiveAndEnabled))
        {
            MethodInfo method = FindMethod(m.GetType(), "OnMouseDown");
            if (method == null)
            {
                continue;
            }
            found = true;
            try
            {
                method.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
        if (!found)
        {
            Console.WriteLine("error: nothing to click at " + path);
        }
        return found;
    }

    private static MethodInfo FindMethod(System.Type type, string name)
    {
        for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (method != null)
            {
                return method;
            }
        }
        return null;
    }

    // Sets an input field's text as typing does, then ends the edit.
    public static bool Type(string path, string text)
    {
        GameObject go = FindPath(path);
        if (go == null)
        {
            return false;
        }
        InputField field = go.GetComponents<InputField>().FirstOrDefault();
        if (field == null || !field.IsActive() || !field.IsInteractable())
        {
            Console.WriteLine("error: no interactable input field at " + path);
            return false;
        }
        field.text = text;
        field.onEndEdit.Invoke(field.text);
        return true;
    }

    // The active object whose path, or a tail of it by whole names, is path; a full path wins over tails. Null, with an
    // error line, when none or several match.
    public static GameObject FindPath(string path)
    {
        string[] wanted = path.Trim('/').Split('/');
        List<KeyValuePair<GameObject, string>> matches = new List<KeyValuePair<GameObject, string>>();
        List<GameObject> exact = new List<GameObject>();
        foreach (KeyValuePair<GameObject, string> entry in ActiveObjects())
        {
            string[] names = entry.Value.Split('/');
            if (names.Length >= wanted.Length && names.Skip(names.Length - wanted.Length).Zip(wanted, SegmentMatches).All(m => m))
            {
                matches.Add(entry);
                if (names.Length == wanted.Length)
                {
                    exact.Add(entry.Key);
                }
            }
        }
        if (exact.Count == 1 || matches.Count == 1)
        {
            return exact.Count == 1 ? exact[0] : matches[0].Key;
        }
        Console.WriteLine(matches.Count == 0 ? "error: no active object at " + path
            : "error: " + path + " names " + matches.Count + " objects: " + string.Join(", ", matches.Take(5).Select(m => m.Value)));
        return null;
    }

    // A name that active siblings share carries its place among them, "Row#0", "Row#1", so that each can be named.
    private static string Segment(Transform t)
    {
        List<Transform> siblings = t.parent == null ? Engine.RootObjects.Select(go => go.transform).ToList()
            : Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).ToList();
        List<Transform> same = siblings.Where(s => s.name == t.name && s.gameObject.activeSelf).ToList();
        return same.Count > 1 ? t.name + "#" + same.IndexOf(t) : t.name;
    }

    // A wanted name without a place matches every sibling of that name.
    private static bool SegmentMatches(string segment, string wanted)
    {
        int mark = segment.LastIndexOf('#');
        return segment == wanted || (!wanted.Contains('#') && mark >= 0 && segment.Substring(0, mark) == wanted);
    }

    // The active objects depth first, in the order they are drawn, each with its path: the names from its root down.
    private static IEnumerable<KeyValuePair<GameObject, string>> ActiveObjects()
    {
        // Each transform waits with its parent's path.
        Stack<KeyValuePair<Transform, string>> stack = new Stack<KeyValuePair<Transform, string>>(
            Engine.RootObjects.Select(go => new KeyValuePair<Transform, string>(go.transform, null)).Reverse());
        while (stack.Count > 0)
        {
            KeyValuePair<Transform, string> top = stack.Pop();
            Transform t = top.Key;
            if (!t.gameObject.activeInHierarchy)
            {
                continue;
            }
            string path = top.Value == null ? Segment(t) : top.Value + "/" + Segment(t);
            yield return new KeyValuePair<GameObject, string>(t.gameObject, path);
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                stack.Push(new KeyValuePair<Transform, string>(t.GetChild(i), path));
            }
        }
    }
}

public static class Program
{
    public static int Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Console.InputEncoding = new UTF8Encoding(false);
        Host.Boot();
        string line;
        while (!Engine.IsQuitting && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0)
            {
                Console.WriteLine("> " + line);
                Run(line);
                Host.Frames(Host.FramesPerCommand);
            }
        }
        if (!Engine.IsQuitting)
        {
            Application.Quit();
        }
        Engine.RunFrame();
        return 0;
    }

    // One command: show, click PATH, type PATH TEXT, hold PATH SECONDS, wait SECONDS or quit. A PATH with spaces is written in quotes.
    private static void Run(string line)
    {
        string[] parts = line.Split(new[] { ' ' }, 2);
        string rest = parts.Length > 1 ? parts[1].Trim() : "";
        string path = rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0 ? rest.Substring(0, rest.IndexOf('"', 1) + 1) : rest.Split(' ')[0];
        float seconds;
        if (parts[0] == "show")
        {
            Console.Write(Host.Show());
        }
        else if (parts[0] == "click")
        {
            Host.Click(rest.Trim('"'));
        }
        else if (parts[0] == "type")
        {
            Host.Type(path.Trim('"'), rest.Substring(path.Length).Trim());
        }
        else if (parts[0] == "hold" && float.TryParse(rest.Substring(path.Length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Host.Hold(path.Trim('"'), seconds);
        }
        else if (parts[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Host.Wait(seconds);
        }
        else if (parts[0] == "quit")
        {
            Application.Quit();
        }
        else
        {
            Console.WriteLine("error: unknown command (show, click PATH, type PATH TEXT, hold PATH SECONDS, wait SECONDS, quit): " + line);
        }
    }
}
