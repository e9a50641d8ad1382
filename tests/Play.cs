using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program for a test: a new engine, empty PlayerPrefs, the example's scene, and
/// the host's commands. What the program writes is kept.
/// </summary>
public class Play
{
    public readonly Host host;
    public readonly StringWriter output = new StringWriter(), log = new StringWriter();

    /// <summary>Past the tutorial unless asked, with the given ints saved before the start.</summary>
    public Play(bool tutorialDone = true, params (string key, int value)[] saved) : this(tutorialDone, null, saved)
    {
    }

    /// <summary>Also runs before the start, for other saved values.</summary>
    public Play(bool tutorialDone, Action before, params (string key, int value)[] saved)
    {
        Engine.Reset();
        foreach (Type type in typeof(GameController).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly)
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        PlayerPrefs.DeleteAll();
        if (tutorialDone) PlayerPrefs.SetInt("FIRSTLAUNCH", 1);
        foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
        before?.Invoke();
        Console.SetOut(output);
        Console.SetError(log);
        host = new Host(output);
        host.Start();
    }

    public Play Do(params string[] lines)
    {
        foreach (string line in lines) host.Execute(line);
        return this;
    }

    /// <summary>As Do, but a game that hangs fails the test instead of stopping the run.</summary>
    public Play DoInTime(params string[] lines)
    {
        Assert.True(Task.Run(() => Do(lines)).Wait(TimeSpan.FromSeconds(10)), "the game hangs");
        return this;
    }

    /// <summary>What the show command prints now.</summary>
    public string Show()
    {
        output.GetStringBuilder().Clear();
        host.Execute("show");
        return output.ToString();
    }

    /// <summary>Chooses level n (from 1) on the level screen, starts it, both wheels on its road.</summary>
    public Play Ride(int n)
    {
        return Do("click GameController.SetLevels", "click LevelManager.ChooseLevel " + (n - 1), "click GameController.ResetLevels",
            "touch WheelBack Level" + n + "Road", "touch WheelFront Level" + n + "Road");
    }

    public static GameObject Find(string name)
    {
        return Host.Named(name);
    }

    public static string Text(string parent, string name)
    {
        Transform t = Find(parent).transform;
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).name == name) return t.GetChild(i).GetComponent<UnityEngine.UI.Text>().text;
        throw new ArgumentException(parent + "/" + name);
    }
}
