// Stand-in for iTween: a working replacement of the part the game calls. MoveTo runs as a component on
// the target, moving it each frame from where it stood to the given position over the given time.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, spring }

    public enum LoopType { none, loop, pingPong }

    Vector3 from, to;
    float time = 1, elapsed;
    EaseType easetype;
    LoopType looptype;
    bool islocal;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Takes position, time, easetype, looptype, islocal, name, oncomplete and oncompletetarget;
    /// a tween already on the target is stopped.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Stop(target);
        iTween tween = target.AddComponent<iTween>();
        tween.islocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.from = tween.islocal ? target.transform.localPosition : target.transform.position;
        tween.to = (Vector3)args["position"];
        if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
        if (args.ContainsKey("easetype")) tween.easetype = (EaseType)args["easetype"];
        if (args.ContainsKey("looptype")) tween.looptype = (LoopType)args["looptype"];
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToList())
        {
            tween.enabled = false;
            Destroy(tween);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1f);
        Vector3 at = Vector3.LerpUnclamped(from, to, easetype == EaseType.spring ? Spring(t) : t);
        if (islocal) transform.localPosition = at; else transform.position = at;
        if (t < 1) return;
        if (oncomplete != null) Host.SendTo(oncompletetarget, oncomplete);
        if (looptype == LoopType.none)
        {
            enabled = false;
            Destroy(this);
            return;
        }
        elapsed = 0;
        if (looptype == LoopType.pingPong)
        {
            Vector3 start = from;
            from = to;
            to = start;
        }
    }

    /// <summary>Passes the target, swings back past it and settles on it at t = 1.</summary>
    static float Spring(float t)
    {
        return 1 - (float)(Math.Cos(3.5 * Math.PI * t) * Math.Pow(1 - t, 3));
    }
}
