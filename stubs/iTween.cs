// Stand-in for the iTween tween library, which can't be had here: MoveTo and ScaleTo with the keys
// the game's scripts pass (read without regard to case), Pause and Resume. Each tween is a
// component on the object it moves, run by the engine's frames like any behaviour; the ease curves
// are plain formulas of this file's own.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutElastic, spring, easeOutQuad }

    public enum LoopType { none, pingPong }

    Hashtable args;
    bool scale, stopped;
    float elapsed, duration = -1;
    Vector3 from, to;

    public static Hashtable Hash(params object[] pairs)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < pairs.Length; i += 2) hash[pairs[i]] = pairs[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    /// <summary>Pauses the object's tweens, delays and all, until Resume.</summary>
    public static void Pause(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>()) tween.enabled = false;
    }

    public static void Resume(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>()) tween.enabled = true;
    }

    /// <summary>A new tween replaces the one of the same kind running on the object.</summary>
    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.scale == scale && !t.stopped))
        {
            old.stopped = true;
            Destroy(old);
        }
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.scale = scale;
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0);
        if (elapsed < delay) return;
        if (duration < 0)
        {
            // The tween begins after its delay, from where the object is then; axes not named keep
            // their value.
            from = to = Value;
            if (args["position"] is Vector3 position) to = position;
            to = new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z));
            duration = args.ContainsKey("time") ? Number("time", 1) : args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", 1) : 1;
        }
        float t = duration <= 0 ? 1 : Math.Min((elapsed - delay) / duration, 1);
        Value = from + (to - from) * Ease(t);
        if (t < 1) return;
        Value = to;
        if (args["looptype"] is LoopType.pingPong)
        {
            (from, to) = (to, from);
            elapsed -= duration;
            return;
        }
        stopped = true;
        Destroy(this);
        var message = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(message)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
    }

    Vector3 Value
    {
        get => scale ? transform.localScale : args["islocal"] is true ? transform.localPosition : transform.position;
        set
        {
            if (scale) transform.localScale = value;
            else if (args["islocal"] is true) transform.localPosition = value;
            else transform.position = value;
        }
    }

    float Number(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    float Ease(float t)
    {
        switch (args["easetype"])
        {
            case EaseType.easeOutQuad: return 1 - (1 - t) * (1 - t);
            case EaseType.easeOutElastic: return (float)(1 - Math.Pow(2, -10 * t) * Math.Cos(t * 3 * Math.PI));
            case EaseType.spring: return (float)(1 - Math.Cos(t * 2.5 * Math.PI) * (1 - t) * (1 - t));
            default: return t;
        }
    }
}
