using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's outer part: runs frames and turns command lines into what a player's hands
/// and the physics would send: clicks, touches, keys, slider moves and contacts.
/// </summary>
public class Host
{
    public const float FrameSeconds = 0.02f;
    readonly TextWriter output;
    public bool quit;

    public Host(TextWriter output)
    {
        this.output = output;
        Application.quitting += () => quit = true;
    }

    /// <summary>Builds the scene and runs its first frame.</summary>
    public void Start()
    {
        Scene.Build();
        Engine.Frame(FrameSeconds);
    }

    public void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            switch (words[0])
            {
                case "click":
                    // As in Unity, an exception thrown by the clicked method is logged and the game plays on.
                    try { Click(words[1], words.Length > 2 ? words[2] : null); }
                    catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
                    Engine.Frame(FrameSeconds);
                    break;
                case "press": Input.SetMouseButton(true); Engine.Frame(FrameSeconds); break;
                case "release": Input.SetMouseButton(false); Engine.Frame(FrameSeconds); break;
                case "key":
                    if (words[1] != "escape") throw new ArgumentException("only 'key escape' is known");
                    Input.SetKeyDown(KeyCode.Escape);
                    Engine.Frame(FrameSeconds);
                    break;
                case "slide": Named(words[1]).GetComponent<Slider>().value = Number(words[2]); break;
                case "touch": Engine.Contact(Named(words[1]), Named(words[2]), true); break;
                case "leave": Engine.Contact(Named(words[1]), Named(words[2]), false); break;
                case "wait":
                    for (int i = (int)Math.Round(Number(words[1]) / FrameSeconds); i > 0 && !quit; i--) Engine.Frame(FrameSeconds);
                    break;
                case "show": Show(); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            output.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    /// <summary>Any object of that name, or of "Parent/Name" under a parent of that name, an active one first.</summary>
    public static GameObject Named(string name)
    {
        string[] path = name.Split('/');
        GameObject found = Engine.AllObjects().OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == path[path.Length - 1]
            && (path.Length == 1 || g.transform.parent != null && g.transform.parent.gameObject.name == path[0]));
        if (found == null) throw new ArgumentException("no object named " + name);
        return found;
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// "Type.Method": that public method of the scene's component, with an int, float or string
    /// argument; a coroutine is started. A plain name presses that object's Button.
    /// </summary>
    void Click(string target, string argument)
    {
        string[] parts = target.Split('.');
        if (parts.Length == 1)
        {
            Named(target).GetComponent<Button>().onClick.Invoke();
            return;
        }
        MonoBehaviour component = Engine.AllObjects().OrderBy(g => !g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
        if (component == null) throw new ArgumentException("no component " + parts[0]);
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
        if (method == null) throw new ArgumentException("no public method " + target);
        object[] args = argument == null ? null
            : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        object result = method.Invoke(component, args);
        if (result is IEnumerator routine) component.StartCoroutine(routine);
    }

    /// <summary>The visible screens, each active object under them with its Text, then the camera.</summary>
    void Show()
    {
        Transform canvas = Named("Canvas").transform;
        for (int i = 0; i < canvas.childCount; i++)
        {
            GameObject screen = canvas.GetChild(i).gameObject;
            if (!screen.activeInHierarchy || screen.GetComponent<CanvasGroup>().alpha < 1) continue;
            output.WriteLine("== " + screen.name + " ==");
            ShowChildren(screen.transform, "  ");
        }
        Camera camera = Camera.main;
        output.WriteLine(string.Format(CultureInfo.InvariantCulture, "camera x={0:F2} y={1:F2} size={2:F2}",
            camera.transform.position.x, camera.transform.position.y, camera.orthographicSize));
    }

    void ShowChildren(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            CanvasGroup group = child.GetComponent<CanvasGroup>();
            if (!child.activeSelf || group != null && group.alpha < 1) continue;
            Text text = child.GetComponent<Text>();
            output.WriteLine(indent + child.name + (text != null ? ": " + text.text.Replace("\n", " ") : ""));
            ShowChildren(child.transform, indent + "  ");
        }
    }
}
