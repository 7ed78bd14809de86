// Stand-in for the iTween animation library (not a rebuild): a tween turns or moves its object
// over the given time on the frame loop, linearly, and a new tween replaces one of the same kind.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool move;
    Vector3 from, to;
    float duration, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static Vector3 Angles(Vector3 current, Hashtable args) => new Vector3(
        args.ContainsKey("x") ? (float)args["x"] : current.x,
        args.ContainsKey("y") ? (float)args["y"] : current.y,
        args.ContainsKey("z") ? (float)args["z"] : current.z);

    static float Time(Hashtable args) => args.ContainsKey("time") ? (float)args["time"] : 1f;

    public static void RotateTo(GameObject target, Hashtable args) =>
        Begin(target, false, target.transform.eulerAngles, Angles(target.transform.eulerAngles, args), Time(args));

    /// <summary>Starts at the given angles and returns to where the object was.</summary>
    public static void RotateFrom(GameObject target, Hashtable args)
    {
        var current = target.transform.eulerAngles;
        Begin(target, false, Angles(current, args), current, Time(args));
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) =>
        Begin(target, true, target.transform.position, position, time);

    static void Begin(GameObject target, bool move, Vector3 from, Vector3 to, float time)
    {
        target.components.RemoveAll(c => c is iTween tween && tween.move == move);
        var added = target.AddComponent<iTween>();
        added.move = move; added.from = from; added.to = to; added.duration = time;
        added.Apply(0);
    }

    void Update()
    {
        elapsed += UnityEngine.Time.deltaTime;
        Apply(duration <= 0 ? 1 : elapsed / duration);
        if (elapsed >= duration) gameObject.components.Remove(this);
    }

    void Apply(float t)
    {
        if (move) { transform.position = Vector3.Lerp(from, to, t); return; }
        t = Mathf.Clamp01(t);
        transform.rotation = Quaternion.Euler(Lerp(from.x, to.x, t), Lerp(from.y, to.y, t), Lerp(from.z, to.z, t));
    }

    static float Lerp(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * t;

    public override string Describe() => (move ? "moving to " : "turning to ") + to;
}
