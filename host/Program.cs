using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads the scenes, runs frames of 0.1 s and turns typed
/// commands into the taps a player makes, printing each message as it appears on screen.
/// </summary>
public static class Program
{
    public const float FrameTime = 0.1f;
    static HashSet<GameObject> shown = new HashSet<GameObject>();
    static string[] toasts = new string[] { "toast(Clone)", "toast_news(Clone)", "toast_achievement(Clone)", "systemTip(Clone)" };
    static string[] watched = new string[] { "doingSomething", "designResult", "devResult", "chooseArt", "devFinish", "gameover", "win", "newPlayerTip" };

    public static void Main(string[] args)
    {
        PlayerPrefs.file = args.Length > 0 ? args[0] : "studio.save.json";
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (line.Trim() == "quit")
                break;
            Run(line);
        }
        PlayerPrefs.Save();
    }

    // Reads the save and loads the first scene.
    public static void Start()
    {
        PlayerPrefs.Load();
        Scenes.Register();
        SceneManager.LoadScene("loading");
        Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
        switch (words[0])
        {
            case "wait":
                for (int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--)
                    Frame();
                break;
            case "call":
                Call(rest);
                Frame();
                break;
            case "set":
                Set(words[1], words.Length > 2 ? words[2] : string.Empty);
                Frame();
                break;
            case "swipe":
                Swipe(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show(Find(rest), string.Empty);
                break;
            default:
                Console.WriteLine("commands: wait S | call Type.Method args | set PATH VALUE | swipe DX | show PATH | quit");
                break;
        }
    }

    public static void Frame()
    {
        string scene = EngineLoop.sceneName;
        EngineLoop.Frame(FrameTime);
        if (scene != EngineLoop.sceneName)
        {
            shown.Clear();
            Console.WriteLine("[scene] " + EngineLoop.sceneName);
        }
        foreach (GameObject root in EngineLoop.Roots())
            Report(root.transform);
    }

    // Prints each message as it appears: the toasts, the doing-something panel and the windows
    // that open by themselves.
    static void Report(Transform transform)
    {
        GameObject gameObject = transform.gameObject;
        if (!gameObject.activeSelf)
        {
            shown.Remove(gameObject);
            return;
        }
        bool toast = Array.IndexOf(toasts, gameObject.name) >= 0;
        if ((toast || (Array.IndexOf(watched, gameObject.name) >= 0 && transform.parent != null && transform.parent.name == "Canvas")) && shown.Add(gameObject))
        {
            string text = Texts(transform).Trim();
            Console.WriteLine((toast ? "[message] " : "[window] " + gameObject.name + ": ") + text);
        }
        foreach (Transform child in transform)
            Report(child);
    }

    static string Texts(Transform transform)
    {
        string text = string.Empty;
        if (!transform.gameObject.activeSelf)
            return text;
        foreach (Component component in transform.gameObject.Components())
        {
            if (component is Text && ((Text)component).text != string.Empty)
                text += ((Text)component).text.Replace("\n", " ") + " ";
        }
        foreach (Transform child in transform)
            text += Texts(child);
        return text;
    }

    // What a tap on a button wired to Type.Method does, on the live script of that type.
    static void Call(string command)
    {
        string[] words = command.Split(new char[] { ' ' }, 2);
        string[] target = words[0].Split('.');
        Component script = FindScript(target[0]);
        if (script == null)
        {
            Console.WriteLine("[error] no live " + target[0]);
            return;
        }
        string[] args = words.Length > 1 ? words[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
        foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
        {
            ParameterInfo[] parameters = method.GetParameters();
            bool textLast = parameters.Length > 0 && parameters[parameters.Length - 1].ParameterType == typeof(Text);
            if (method.Name != target[1] || (parameters.Length != args.Length && !(textLast && args.Length >= parameters.Length - 1)))
                continue;
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                Type type = parameters[i].ParameterType;
                if (type == typeof(Text))
                {
                    Text text = new GameObject("input").GetComponent<Text>();
                    text.text = string.Join(" ", args, i, args.Length - i);
                    UnityEngine.Object.Destroy(text.gameObject);
                    values[i] = text;
                }
                else if (type == typeof(GameObject))
                {
                    Transform found = Find(args[i]);
                    values[i] = found == null ? null : found.gameObject;
                }
                else
                    values[i] = Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
            }
            try
            {
                method.Invoke(method.IsStatic ? null : script, values);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("[error] " + e.InnerException.Message);
            }
            return;
        }
        Console.WriteLine("[error] no " + words[0] + " taking " + args.Length + " arguments");
    }

    // The script of that type, preferring one on an active object.
    static Component FindScript(string type)
    {
        Component any = null;
        foreach (GameObject root in EngineLoop.Roots())
        {
            Component found = FindScript(root.transform, type, ref any);
            if (found != null)
                return found;
        }
        return any;
    }

    static Component FindScript(Transform transform, string type, ref Component any)
    {
        foreach (Component component in transform.gameObject.Components())
        {
            if (component.GetType().Name != type)
                continue;
            if (transform.gameObject.activeInHierarchy)
                return component;
            if (any == null)
                any = component;
        }
        foreach (Transform child in transform)
        {
            Component found = FindScript(child, type, ref any);
            if (found != null)
                return found;
        }
        return null;
    }

    // A path such as Canvas/chooseGameType/window/choices/scroll_back/grid/#3, where #3 is the row
    // whose OptionData.ID is 3. Nothing is created on the way.
    public static Transform Find(string path)
    {
        Transform current = null;
        foreach (string name in path.Split('/'))
        {
            Transform next = null;
            IEnumerable<Transform> candidates = current == null ? RootTransforms() : Children(current);
            foreach (Transform candidate in candidates)
            {
                OptionData option = candidate.gameObject.GetComponent<OptionData>();
                if (name.StartsWith("#") ? option != null && option.ID.ToString() == name.Substring(1) : candidate.name == name)
                {
                    next = candidate;
                    break;
                }
            }
            if (next == null)
            {
                Console.WriteLine("[error] nothing at " + path);
                return null;
            }
            current = next;
        }
        return current;
    }

    static IEnumerable<Transform> RootTransforms()
    {
        foreach (GameObject root in EngineLoop.Roots())
            yield return root.transform;
    }

    static IEnumerable<Transform> Children(Transform transform)
    {
        foreach (Transform child in transform)
            yield return child;
    }

    // What a drag or typing does: a slider's value, or a label's text.
    static void Set(string path, string value)
    {
        Transform found = Find(path);
        if (found == null)
            return;
        foreach (Component component in found.gameObject.Components())
        {
            if (component is Slider)
                ((Slider)component).value = float.Parse(value, CultureInfo.InvariantCulture);
            else if (component is Text)
                ((Text)component).text = value;
        }
    }

    // A drag across the screen: press, move by dx, let go.
    static void Swipe(float dx)
    {
        Vector3 start = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Input.Press(start);
        Frame();
        Input.mousePosition = new Vector3(start.x + dx, start.y, 0);
        Frame();
        Input.Release();
        Frame();
    }

    static void Show(Transform transform, string indent)
    {
        if (transform == null)
            return;
        string line = indent + transform.name + (transform.gameObject.activeSelf ? string.Empty : " (hidden)");
        foreach (Component component in transform.gameObject.Components())
        {
            if (component is OptionData && ((OptionData)component).ID != -99)
                line += " #" + ((OptionData)component).ID;
            else if (component is Text)
                line += " \"" + ((Text)component).text.Replace("\n", "\\n") + "\"";
            else if (component is Slider)
                line += " value=" + ((Slider)component).value.ToString("0.###", CultureInfo.InvariantCulture);
            else if (component is AudioSource && ((AudioSource)component).mute)
                line += " muted";
            else if (component is Image && ((Image)component).color.ToString() != new Color(1, 1, 1, 1).ToString())
                line += " colour=" + ((Image)component).color;
            else if (component is Animator)
            {
                foreach (KeyValuePair<string, object> parameter in ((Animator)component).parameters)
                    line += " " + parameter.Key + "=" + parameter.Value;
            }
        }
        if (transform.position.x != 0)
            line += " x=" + transform.position.x.ToString("0.##", CultureInfo.InvariantCulture);
        Console.WriteLine(line);
        foreach (Transform child in transform)
            Show(child, indent + "  ");
    }
}
