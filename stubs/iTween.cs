// Stand-in for the iTween tween script, not its code: MoveTo and MoveAdd move the object to / by the
// x, y, z given, evenly over "time" seconds (other keys are not used); Stop ends every running tween.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    static int stops;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        var p = target.transform.position;
        Move(target.transform, new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z)), args);
    }

    public static void MoveAdd(GameObject target, Hashtable args) =>
        Move(target.transform, target.transform.position + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0)), args);

    public static void Stop() => stops++;

    static void Move(Transform t, Vector3 to, Hashtable args) => Engine.Run(t, Tween(t, to, Get(args, "time", 1), stops));

    static IEnumerator Tween(Transform t, Vector3 to, float time, int stop)
    {
        Vector3 from = t.position;
        for (float start = Time.time, k = 0; k < 1 && stop == stops;)
        {
            yield return null;
            k = Math.Min(1, (Time.time - start) / time);
            if (stop == stops) t.position = from + (to - from) * k;
        }
    }
}
