// Replacement for iTween: a tween is a component on the object it moves, rotates or scales,
// running over its time (or distance over speed) after its delay, then sending "oncomplete".
// Easing is linear: the game depends on end values and times.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring, easeInCirc, easeInOutCirc, easeOutSine, easeOutBounce, easeOutElastic, easeOutBack, easeInOutBack }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Hashtable args;
    bool paused, stopped, begun, backwards;
    float elapsed, time, delay;
    LoopType loop;
    Vector3 from, to;

    // Keys in any case: they are kept in lower case.
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        // A trailing key with no value is dropped here, whereas iTween logs an error and returns
        // null for an odd argument count.
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "moveto", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotateto", args); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateby", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scaleto", args); }

    public static void Stop(GameObject target) { foreach (iTween t in Running(target)) { t.stopped = true; Destroy(t); } }
    public static void Pause(GameObject target) { foreach (iTween t in Running(target)) t.paused = true; }
    public static void Resume(GameObject target) { foreach (iTween t in Running(target)) t.paused = false; }

    static iTween[] Running(GameObject target) { return Array.FindAll(target.GetComponents<iTween>(), t => !t.stopped); }

    // The same tween again while its twin runs is ignored; another of its kind replaces it.
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween twin in Running(target))
        {
            if (twin.kind != kind) continue;
            if (Same(twin.args, args)) return;
            twin.stopped = true;
            Destroy(twin);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.delay = args.ContainsKey("delay") ? Number(args["delay"]) : 0;
        tween.loop = args.ContainsKey("looptype") ? Parse<LoopType>(args["looptype"]) : LoopType.none;
    }

    static bool Same(Hashtable a, Hashtable b)
    {
        if (a.Count != b.Count) return false;
        foreach (DictionaryEntry e in a)
            if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
        return true;
    }

    static float Number(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

    static T Parse<T>(object value) where T : struct { return value is T ? (T)value : (T)Enum.Parse(typeof(T), value.ToString(), true); }

    /// <summary>
    /// Rotations here always use local Euler angles, whereas iTween rotates in world space unless
    /// islocal is true. Here "position" must be a Vector3, while iTween also accepts a Transform.
    /// </summary>
    bool Local { get { return kind != "moveto" || (args.ContainsKey("islocal") && (bool)args["islocal"]); } }

    Vector3 Current
    {
        get
        {
            if (kind == "moveto") return Local ? transform.localPosition : transform.position;
            return kind == "scaleto" ? transform.localScale : transform.localEulerAngles;
        }
        set
        {
            if (kind == "scaleto") transform.localScale = value;
            else if (kind != "moveto") transform.localEulerAngles = value;
            else if (Local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Begin()
    {
        from = Current;
        to = args.ContainsKey("position") ? (Vector3)args["position"] : from;
        if (kind == "rotateby") to = Vector3.zero;
        if (args.ContainsKey("x")) to.x = Number(args["x"]);
        if (args.ContainsKey("y")) to.y = Number(args["y"]);
        if (args.ContainsKey("z")) to.z = Number(args["z"]);
        if (kind == "rotateby") to = from + to * 360;
        time = args.ContainsKey("speed") ? (to - from).magnitude / Number(args["speed"]) : args.ContainsKey("time") ? Number(args["time"]) : 1;
    }

    void Update()
    {
        if (stopped || paused) return;
        elapsed += Time.deltaTime;
        if (!begun)
        {
            if (elapsed < delay) return;
            elapsed -= delay;
            begun = true;
            Begin();
        }
        while (elapsed >= time && loop != LoopType.none)
        {
            elapsed = time > 0 ? elapsed - time : 0;
            if (loop == LoopType.pingPong) backwards = !backwards;
            if (time <= 0) break;
        }
        float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
        Current = from + (to - from) * (backwards ? 1 - t : t);
        if (t < 1 || loop != LoopType.none) return;
        stopped = true;
        Destroy(this);
        string oncomplete = args["oncomplete"] as string;
        GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
        if (!string.IsNullOrEmpty(oncomplete) && target != null) target.SendMessage(oncomplete);
    }
}
