// Stand-in for LeanTween: not the real LeanTween.
// Tweens run over game time from one hidden runner object that survives scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queues each tween and lets a hidden runner step all of them once a frame through Advance.
/// Advance waits out the delay, reads the start value on the first step, eases from start to
/// target, and drops finished tweens or those whose object is gone. The real LeanTween offers far
/// more ease types and tween calls than the four eases and handful of moves here.
/// </summary>
public enum LeanTweenType { linear, easeInOutQuad, easeOutBack, easeOutElastic }

/// <summary>One running tween; its setters chain.</summary>
public class LTDescr
{
    internal GameObject go;
    internal float time, delay, passed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal bool ignoreTimeScale, started, done;
    internal Vector3 from, to;
    internal Action<LTDescr> init;
    internal Action<Vector3> set;
    internal Action<float> onUpdate;

    public LTDescr setEase(LeanTweenType type) { ease = type; return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { ignoreTimeScale = ignore; return this; }
    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenRunner runner;

    public static LTDescr move(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, d => d.from = go.transform.position, v => go.transform.position = v);
    }
    public static LTDescr moveX(GameObject go, float to, float time)
    {
        return MoveAxis(go, to, time, false, p => p.x, (p, x) => new Vector3(x, p.y, p.z));
    }
    public static LTDescr moveZ(GameObject go, float to, float time)
    {
        return MoveAxis(go, to, time, false, p => p.z, (p, z) => new Vector3(p.x, p.y, z));
    }
    public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, d => d.from = go.transform.localPosition, v => go.transform.localPosition = v);
    }
    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        return MoveAxis(go, to, time, true, p => p.y, (p, y) => new Vector3(p.x, y, p.z));
    }
    public static LTDescr scale(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, d => d.from = go.transform.localScale, v => go.transform.localScale = v);
    }
    /// <summary>Turns each local Euler angle the short way round to its target.</summary>
    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
    {
        return Add(go, time, to, d =>
        {
            Vector3 f = go.transform.localEulerAngles;
            d.from = f;
            d.to = new Vector3(f.x + Turn(f.x, to.x), f.y + Turn(f.y, to.y), f.z + Turn(f.z, to.z));
        }, v => go.transform.localEulerAngles = v);
    }
    /// <summary>Moves a number from one value to another, handing each step to setOnUpdate.</summary>
    public static LTDescr value(GameObject go, float from, float to, float time)
    {
        LTDescr d = null;
        d = Add(go, time, new Vector3(to, 0, 0), null, v => d.onUpdate?.Invoke(v.x));
        d.from = new Vector3(from, 0, 0);
        return d;
    }
    /// <summary>Stops every tween on go without finishing it.</summary>
    public static void cancel(GameObject go)
    {
        foreach (LTDescr d in tweens) if (d.go == go) d.done = true;
    }

    /// <summary>Moves one axis (read by axis, written by with) of the position or local position; the others stay.</summary>
    static LTDescr MoveAxis(GameObject go, float to, float time, bool local, Func<Vector3, float> axis, Func<Vector3, float, Vector3> with)
    {
        return Add(go, time, new Vector3(to, 0, 0),
            d => d.from = new Vector3(axis(local ? go.transform.localPosition : go.transform.position), 0, 0),
            v =>
            {
                Transform t = go.transform;
                if (local) t.localPosition = with(t.localPosition, v.x); else t.position = with(t.position, v.x);
            });
    }

    static float Turn(float from, float to)
    {
        float r = (to - from) % 360f;
        if (r > 180f) r -= 360f; else if (r < -180f) r += 360f;
        return r;
    }

    static LTDescr Add(GameObject go, float time, Vector3 to, Action<LTDescr> init, Action<Vector3> set)
    {
        if (runner == null)
        {
            var holder = new GameObject("~LeanTween");
            runner = holder.AddComponent<LeanTweenRunner>();
            UnityEngine.Object.DontDestroyOnLoad(holder);
        }
        var d = new LTDescr { go = go, time = time, to = to, init = init, set = set };
        tweens.Add(d);
        return d;
    }

    internal static void Advance()
    {
        for (int i = 0; i < tweens.Count; i++)
        {
            LTDescr d = tweens[i];
            if (d.done) continue;
            if (d.go == null) { d.done = true; continue; }
            float dt = d.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (d.delay > 0f) { d.delay -= dt; continue; }
            if (!d.started) { d.started = true; d.init?.Invoke(d); }
            d.passed += dt;
            float r = d.time > 0f ? Mathf.Clamp01(d.passed / d.time) : 1f;
            if (r >= 1f) d.done = true;
            d.set(r >= 1f ? d.to : d.from + (d.to - d.from) * Ease(d.ease, r));
        }
        tweens.RemoveAll(d => d.done);
    }

    static float Ease(LeanTweenType type, float t)
    {
        switch (type)
        {
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeOutBack: { const float s = 1.70158f; t -= 1f; return t * t * ((s + 1f) * t + s) + 1f; }
            case LeanTweenType.easeOutElastic: return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
            default: return t;
        }
    }
}

/// <summary>The hidden object whose Update advances every tween once a frame.</summary>
public class LeanTweenRunner : MonoBehaviour
{
    void Update() { LeanTween.Advance(); }
}
