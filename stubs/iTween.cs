// Stand-in for the iTween library: a tween ends at once on its end values.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    private static Vector3 End(Hashtable args, Vector3 start)
    {
        Func<string, float, float> axis = (key, value) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value;
        return new Vector3(axis("x", start.x), axis("y", start.y), axis("z", start.z));
    }

    /// <summary>Scales from the given values back to the current scale, so the scale ends as it was.</summary>
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.transform.localScale = End(args, target.transform.localScale);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        target.transform.eulerAngles = End(args, target.transform.eulerAngles);
    }

    public static void Stop(GameObject target, bool includeChildren)
    {
    }
}
