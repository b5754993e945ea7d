// Stand-in for the iTween plug-in: MoveTo (position or path), ScaleTo, ScaleFrom and ShakePosition,
// each a component that moves its object over "time" seconds and ends exactly on the target.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutBounce, easeOutElastic, easeOutBack, easeOutBounce, easeInElastic, easeInBounce, easeInBack }

    string kind;
    Vector3[] points;
    Vector3 shake, origin;
    float duration, elapsed;
    static readonly System.Random jitter = new System.Random(1);
    static float Jitter() => (float)jitter.NextDouble() * 2f - 1f;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    static float Seconds(Hashtable args) => args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;

    static void Launch(GameObject target, string kind, Vector3[] points, Hashtable args, Vector3 shake = default)
    {
        if (kind != "shake")
            foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind && !t.destroyed).ToList())
            {
                old.enabled = false;
                Destroy(old);
            }
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.points = points;
        tween.shake = shake;
        tween.origin = target.transform.position;
        tween.duration = Seconds(args);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Vector3 start = target.transform.position;
        if (args["path"] is Vector3[] path) Launch(target, "move", (path[0] == start ? path : new[] { start }.Concat(path)).ToArray(), args);
        else if (args["position"] is Vector3 p) Launch(target, "move", new[] { start, p }, args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
        => Launch(target, "scale", new[] { target.transform.localScale, (Vector3)args["scale"] }, args);

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 end = target.transform.localScale;
        target.transform.localScale = (Vector3)args["scale"];
        Launch(target, "scale", new[] { (Vector3)args["scale"], end }, args);
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        float Amount(string axis) => args.ContainsKey(axis) ? Convert.ToSingle(args[axis]) : 0f;
        Launch(target, "shake", null, args, new Vector3(Amount("x"), Amount("y"), Amount("z")));
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // Motion here is linear in time, and the easetype, delay and oncomplete entries of the
        // args are never read; iTween applies the ease curve, waits out a delay and calls the
        // oncomplete method.
        float t = duration <= 0 ? 1f : Mathf.Clamp(elapsed / duration, 0f, 1f);
        if (kind == "shake")
        {
            float fade = 1f - t;
            transform.position = origin + Vector3.Scale(shake, new Vector3(Jitter(), Jitter(), Jitter())) * fade;
        }
        else
        {
            float along = t * (points.Length - 1);
            int leg = Math.Min((int)along, points.Length - 2);
            Vector3 at = Vector3.Lerp(points[leg], points[leg + 1], along - leg);
            if (kind == "move") transform.position = at; else transform.localScale = at;
        }
        if (t >= 1f)
        {
            if (kind == "shake") transform.position = origin;
            Destroy(this);
        }
    }
}

public class iTweenPath : MonoBehaviour
{
    public string pathName;
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
        => PlayerLoop.SceneComponents<iTweenPath>().FirstOrDefault(p => string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase))?.nodes.ToArray();
}
