// Stands in for LeanTween (the tweening library): move and scale tween linearly over scaled frames and call their
// setOnComplete action at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    static List<LTDescr> tweens = new List<LTDescr>();
    public static LTDescr move(GameObject gameObject, Vector3 to, float time) => Add(new LTDescr(gameObject, to, time, false));
    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) => Add(new LTDescr(gameObject, to, time, true));
    static LTDescr Add(LTDescr d) { tweens.Add(d); return d; }
    internal static void Tick(float dt) { foreach (var d in tweens.ToArray()) if (d.Tick(dt)) tweens.Remove(d); }
    internal static void Clear() => tweens.Clear();
}

public class LTDescr
{
    GameObject g; Vector3 from, to; float time, t; bool scale; long frame; Action done;
    internal LTDescr(GameObject g, Vector3 to, float time, bool scale)
    {
        this.g = g; this.to = to; this.time = time; this.scale = scale; frame = Engine.frame;
        from = scale ? g.transform.localScale : g.transform.position;
    }
    public LTDescr setOnComplete(Action onComplete) { done = onComplete; return this; }

    // True when the tween is over: finished (after its callback) or its object destroyed (no callback).
    internal bool Tick(float dt)
    {
        if (g == null) return true;
        if (frame == Engine.frame) return false;
        t += dt;
        bool end = t >= time - 1e-4f;
        var v = end ? to : from + (to - from) * (t / time);
        if (scale) g.transform.localScale = v; else g.transform.position = v;
        if (end && done != null) Engine.Call(done);
        return end;
    }
}
