// Stand-in for the iTween tweening plug-in, written from its callers: each tween is a component on
// the tweened object that moves it on the engine's frame clock, after its delay and over its time
// with the named easing, sets the exact end value, then sends oncomplete.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only four easing types exist here, far fewer than iTween offers.
    /// </summary>
    public enum EaseType { linear, easeInOutQuart, easeInOutCubic, spring }

    static GameObject fade;
    Hashtable args;
    Func<Func<float, float>> begin;
    Func<float, float> run;
    float start, duration;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Num(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    static void Add(GameObject target, Hashtable args, Func<Func<float, float>> begin)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.begin = begin;
        tween.duration = Num(args, "time", 1);
        tween.start = Time.time + Num(args, "delay", 0);
    }

    static Vector3 Between(Vector3 from, Vector3 to, float e) => e == 1 ? to : from + (to - from) * e;

    static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.easeInOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 4) / 2;
            case EaseType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(2 - 2 * t, 3) / 2;
            case EaseType.spring: return 1 - (float)(Math.Exp(-6 * t) * Math.Cos(12 * t));
            default: return t;
        }
    }

    void Update()
    {
        if (Time.time < start) return;
        if (run == null) run = begin();
        float p = duration <= 0 ? 1 : Mathf.Clamp((Time.time - start) / duration, 0, 1);
        // Without an easetype this tween eases linearly, while iTween's default is easeOutExpo.
        float value = run(p >= 1 ? 1 : Ease(args["easetype"] is EaseType e ? e : EaseType.linear, p));
        if (args["onupdate"] is string update) gameObject.SendMessage(update, value);
        if (p < 1) return;
        Engine.Destroy(this);
        if (args["oncomplete"] is string complete) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(complete);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var t = target.transform;
        bool local = args["islocal"] is bool b && b;
        Add(target, args, () =>
        {
            var from = local ? t.localPosition : t.position;
            Action<Vector3> set = v => { if (local) t.localPosition = v; else t.position = v; };
            if (args["path"] is Vector3[] path)
            {
                var nodes = new[] { from }.Concat(path).ToArray();
                // The path is followed as straight segments between its nodes, shared out by their
                // lengths, where iTween moves along a smooth curve through the nodes.
                var lengths = nodes.Skip(1).Select((n, i) => Vector3.Distance(nodes[i], n)).ToArray();
                return e =>
                {
                    float along = e * lengths.Sum();
                    int i = 0;
                    while (i < lengths.Length - 1 && along > lengths[i]) along -= lengths[i++];
                    var dir = nodes[i + 1] - nodes[i];
                    set(Between(nodes[i], nodes[i + 1], e == 1 ? 1 : lengths[i] > 0 ? along / lengths[i] : 1));
                    if (args["orienttopath"] is bool o && o) t.eulerAngles = new Vector3(0, (float)(Math.Atan2(dir.x, dir.z) * 180 / Math.PI), 0);
                    return e;
                };
            }
            var to = args.ContainsKey("position") ? (Vector3)args["position"] : new Vector3(from.x, Num(args, "y", from.y), from.z);
            return e => { set(Between(from, to, e)); return e; };
        });
    }

    public static void RotateTo(GameObject target, Hashtable args) => Turn(target, args, from => (Vector3)args["rotation"] - from);

    public static void RotateBy(GameObject target, Hashtable args) => Turn(target, args, from => (Vector3)args["amount"] * 360);

    static void Turn(GameObject target, Hashtable args, Func<Vector3, Vector3> by) => Add(target, args, () =>
    {
        var from = target.transform.eulerAngles;
        var change = by(from);
        return e => { target.transform.eulerAngles = Between(from, from + change, e); return e; };
    });

    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Num(args, "from", 0), to = Num(args, "to", 1);
        Add(target, args, () => e => from + (to - from) * e);
    }

    public static void CameraFadeAdd(Texture2D texture)
    {
        if (fade) return;
        fade = new GameObject("iTween Camera Fade");
        var screen = fade.AddComponent<GUITexture>();
        screen.texture = texture;
        screen.color = new Color(0, 0, 0, 0);
    }

    public static void CameraFadeTo(float amount, float time)
    {
        var screen = fade.GetComponent<GUITexture>();
        Add(fade, Hash("time", time), () =>
        {
            float from = screen.color.a;
            return e => screen.color.a = from + (amount - from) * e;
        });
    }

    public static void CameraFadeFrom(float amount, float time)
    {
        fade.GetComponent<GUITexture>().color.a = amount;
        CameraFadeTo(0, time);
    }
}

/// <summary>A named path of nodes in the scene that iTween.MoveTo can follow.</summary>
public class iTweenPath : MonoBehaviour
{
    static readonly System.Collections.Generic.Dictionary<string, Vector3[]> paths = new System.Collections.Generic.Dictionary<string, Vector3[]>();
    public string pathName;
    public Vector3[] nodes;

    void OnEnable() => paths[pathName] = nodes;

    void OnDisable() => paths.Remove(pathName);

    public static Vector3[] GetPath(string requestedName) => paths[requestedName];
}
