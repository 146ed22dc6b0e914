// Stand-in for the iTween tweening library: MoveTo and ScaleTo over frames, with position or
// path, scale, islocal, time, delay, looptype and easetype, then oncomplete sent as a message to
// oncompletetarget or the moving object. A tween is a component on the object it moves, as in
// the library; a new tween of the same kind replaces the running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    Vector3[] points;
    bool local;
    float time, delay, elapsed;
    LoopType loop;
    string ease;

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Launch(target, "scale", new Hashtable { { "scale", scale }, { "time", time } });
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind && t.points != null))
        {
            old.points = null;
            Destroy(old);
        }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.time = Number(args, "time", 1f);
        tween.delay = Number(args, "delay", 0f);
        object loop = args["looptype"] ?? args["loopType"];
        tween.loop = loop is LoopType ? (LoopType)loop : LoopType.none;
        tween.ease = args.ContainsKey("easetype") ? args["easetype"].ToString() : "easeOutExpo";
        Vector3 from = kind == "scale" ? target.transform.localScale : tween.local ? target.transform.localPosition : target.transform.position;
        tween.points = args.ContainsKey("path") ? (Vector3[])args["path"]
            : new[] { from, (Vector3)args[kind == "scale" ? "scale" : "position"] };
    }

    static float Number(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

    void Update()
    {
        if (points == null) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float run = elapsed - delay;
        if (loop == LoopType.none || time <= 0f)
        {
            float t = time <= 0f ? 1f : Mathf.Clamp(run / time, 0f, 1f);
            Apply(Ease(t));
            if (t >= 1f) Complete();
            return;
        }
        // Loops run on without end: loop starts each pass afresh, pingPong comes back.
        float f = run % time / time;
        Apply(Ease(loop == LoopType.pingPong && (int)(run / time) % 2 == 1 ? 1f - f : f));
    }

    void Complete()
    {
        points = null;
        Destroy(this);
        if (!args.ContainsKey("oncomplete")) return;
        var receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        receiver.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
    }

    // Along the points, evenly split over the tween's time.
    void Apply(float t)
    {
        float span = t * (points.Length - 1);
        int i = Math.Min((int)span, points.Length - 2);
        Vector3 value = Vector3.LerpUnclamped(points[i], points[i + 1], span - i);
        if (kind == "scale") transform.localScale = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case "linear": return t;
            case "easeInOutSine": return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            default: return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
        }
    }
}
