// Stand-in of the iTween tweening library (not its code): each call adds a tween to the object
// that moves or turns it over the given seconds through the engine stand-in's frames, ending
// exactly on the target. A new tween of the same kind on an object replaces the running one.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Rotate, Move, Punch }

    Kind kind;
    Vector3 from, to;
    float duration, elapsed;

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, Kind.Rotate, target.transform.eulerAngles, rotation, time);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, Kind.Move, target.transform.position, position, time);
    }

    public static void MoveAdd(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Move, target.transform.position, target.transform.position + amount, time);
    }

    /// <summary>Swings out by amount and settles back where it started.</summary>
    public static void PunchPosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Punch, target.transform.position, amount, time);
    }

    static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, float time)
    {
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.kind == kind)
            {
                running.enabled = false;
                Destroy(running);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.duration = time;
        tween.Apply(0);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(t);
        if (t >= 1) Destroy(this);
    }

    void Apply(float t)
    {
        if (kind == Kind.Move) transform.position = Vector3.Lerp(from, to, t);
        else if (kind == Kind.Punch) transform.position = from + to * (float)(Math.Sin(t * Math.PI * 2) * (1 - t));
        else transform.eulerAngles = t >= 1 ? to : new Vector3(Turn(from.x, to.x, t), Turn(from.y, to.y, t), Turn(from.z, to.z, t));
    }

    /// <summary>The shorter way round from one angle to the other.</summary>
    static float Turn(float a, float b, float t)
    {
        float delta = ((b - a) % 360 + 540) % 360 - 180;
        return a + delta * t;
    }
}
