// Stand-in for the LeanTween tween library: the LeanTween calls the game makes, stepped each frame by a hidden driver object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps every live tween in one static list, which a hidden DontDestroyOnLoad driver object steps
/// each frame through update; init creates that driver lazily on the first push. Each public call
/// goes through num, vec or col into push. Those helpers read the start value in the tween's start
/// callback, so the from value is taken after any delay, then blend it toward the target by the
/// eased ratio. A tween whose target object has been destroyed is dropped without its complete
/// callback. A finished tween is removed from the list before its complete callback runs.
/// </summary>
public enum LeanTweenType { notUsed, easeOutBack, easeShake }

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTweenDriver driver;
    static int lastId;

    public static void init()
    {
        if (driver != null) return;
        tweens.Clear();
        GameObject go = new GameObject("~LeanTween");
        UnityEngine.Object.DontDestroyOnLoad(go);
        driver = go.AddComponent<LeanTweenDriver>();
    }

    internal static void update()
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!tweens.Contains(d)) continue;
            if (d.hasTarget && d.target == null) { tweens.Remove(d); continue; }
            if (!d.step(Time.deltaTime)) continue;
            tweens.Remove(d);
            if (d.complete != null) d.complete();
        }
    }

    public static bool isTweening(int uniqueId) { return tweens.Exists(d => d.uniqueId == uniqueId); }
    public static void cancel(int uniqueId) { tweens.RemoveAll(d => d.uniqueId == uniqueId); }
    public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.hasTarget && ReferenceEquals(d.target, gameObject)); }

    public static LTDescr delayedCall(float delayTime, Action callback) { return push(null, delayTime, null, null).setOnComplete(callback); }
    public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action<object> callback) { return push(gameObject, delayTime, null, null).setOnComplete(callback); }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return pos(gameObject, v => to, time); }
    public static LTDescr move(GameObject gameObject, LTSpline to, float time) { Transform t = gameObject.transform; return push(gameObject, time, null, e => t.position = to.point(e)); }
    public static LTDescr moveX(GameObject gameObject, float to, float time) { return pos(gameObject, v => new Vector3(to, v.y, v.z), time); }
    public static LTDescr moveY(GameObject gameObject, float to, float time) { return pos(gameObject, v => new Vector3(v.x, to, v.z), time); }
    public static LTDescr moveZ(GameObject gameObject, float to, float time) { return pos(gameObject, v => new Vector3(v.x, v.y, to), time); }
    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return lpos(gameObject, v => to, time); }
    public static LTDescr moveLocal(GameObject gameObject, LTSpline to, float time) { Transform t = gameObject.transform; return push(gameObject, time, null, e => t.localPosition = to.point(e)); }
    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return lpos(gameObject, v => new Vector3(to, v.y, v.z), time); }
    public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return lpos(gameObject, v => new Vector3(v.x, to, v.z), time); }
    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return lpos(gameObject, v => new Vector3(v.x, v.y, to), time); }
    public static LTDescr moveSplineLocal(GameObject gameObject, Vector3[] to, float time) { return moveLocal(gameObject, new LTSpline(to), time); }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return scl(gameObject, v => to, time); }
    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) { return scale(rectTrans.gameObject, to, time); }
    public static LTDescr scaleX(GameObject gameObject, float to, float time) { return scl(gameObject, v => new Vector3(to, v.y, v.z), time); }
    public static LTDescr scaleY(GameObject gameObject, float to, float time) { return scl(gameObject, v => new Vector3(v.x, to, v.z), time); }
    public static LTDescr scaleZ(GameObject gameObject, float to, float time) { return scl(gameObject, v => new Vector3(v.x, v.y, to), time); }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return rot(gameObject, v => to, time); }
    public static LTDescr rotate(RectTransform rectTrans, float to, float time) { return lrot(rectTrans.gameObject, v => v + new Vector3(0f, 0f, to), time); }
    public static LTDescr rotateX(GameObject gameObject, float to, float time) { return rot(gameObject, v => new Vector3(to, v.y, v.z), time); }
    public static LTDescr rotateY(GameObject gameObject, float to, float time) { return rot(gameObject, v => new Vector3(v.x, to, v.z), time); }
    public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return rot(gameObject, v => new Vector3(v.x, v.y, to), time); }
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return lrot(gameObject, v => to, time); }
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) { return rot(gameObject, v => v + axis * add, time); }
    public static LTDescr rotateAround(RectTransform rectTrans, Vector3 axis, float add, float time) { return rotateAround(rectTrans.gameObject, axis, add, time); }
    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) { return lrot(gameObject, v => v + axis * add, time); }
    public static LTDescr rotateAroundLocal(RectTransform rectTrans, Vector3 axis, float add, float time) { return rotateAroundLocal(rectTrans.gameObject, axis, add, time); }

    public static LTDescr alpha(GameObject gameObject, float to, float time) { return image(gameObject, c => new Color(c.r, c.g, c.b, to), time); }
    public static LTDescr alpha(RectTransform rectTrans, float to, float time) { return alpha(rectTrans.gameObject, to, time); }
    public static LTDescr alphaText(RectTransform rectTrans, float to, float time) { Text t = rectTrans.GetComponent<Text>(); return col(rectTrans.gameObject, () => t.color, c => t.color = c, c => new Color(c.r, c.g, c.b, to), time); }
    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time) { return num(canvasGroup.gameObject, () => canvasGroup.alpha, v => canvasGroup.alpha = v, to, time); }
    public static LTDescr color(GameObject gameObject, Color to, float time) { return image(gameObject, c => to, time); }
    public static LTDescr color(RectTransform rectTrans, Color to, float time) { return color(rectTrans.gameObject, to, time); }
    public static LTDescr colorText(RectTransform rectTrans, Color to, float time) { Text t = rectTrans.GetComponent<Text>(); return col(rectTrans.gameObject, () => t.color, c => t.color = c, c => to, time); }

    public static LTDescr value(float from, float to, float time) { return value(null, null, from, to, time); }
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        LTDescr d = null;
        d = num(gameObject, () => from, v => { if (d.update != null) d.update(v); }, to, time);
        return d.setOnUpdate(callOnUpdate);
    }

    static LTDescr push(GameObject go, float time, Action start, Action<float> apply)
    {
        init();
        LTDescr d = new LTDescr { uniqueId = ++lastId, target = go, hasTarget = (object)go != null, time = time, start = start, apply = apply };
        tweens.Add(d);
        return d;
    }

    static float mix(float a, float b, float e) { return a * (1f - e) + b * e; }

    static LTDescr num(GameObject go, Func<float> get, Action<float> set, float to, float time)
    {
        float a = 0f;
        return push(go, time, () => a = get(), e => set(mix(a, to, e)));
    }

    static LTDescr vec(GameObject go, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> to, float time)
    {
        Vector3 a = Vector3.zero, b = Vector3.zero;
        return push(go, time, () => { a = get(); b = to(a); }, e => set(a * (1f - e) + b * e));
    }

    static LTDescr col(GameObject go, Func<Color> get, Action<Color> set, Func<Color, Color> to, float time)
    {
        Color a = default(Color), b = default(Color);
        return push(go, time, () => { a = get(); b = to(a); }, e => set(new Color(mix(a.r, b.r, e), mix(a.g, b.g, e), mix(a.b, b.b, e), mix(a.a, b.a, e))));
    }

    static LTDescr image(GameObject go, Func<Color, Color> to, float time) { Image i = go.GetComponent<Image>(); return col(go, () => i.color, c => i.color = c, to, time); }
    static LTDescr pos(GameObject go, Func<Vector3, Vector3> to, float time) { Transform t = go.transform; return vec(go, () => t.position, v => t.position = v, to, time); }
    static LTDescr lpos(GameObject go, Func<Vector3, Vector3> to, float time) { Transform t = go.transform; return vec(go, () => t.localPosition, v => t.localPosition = v, to, time); }
    static LTDescr scl(GameObject go, Func<Vector3, Vector3> to, float time) { Transform t = go.transform; return vec(go, () => t.localScale, v => t.localScale = v, to, time); }
    static LTDescr rot(GameObject go, Func<Vector3, Vector3> to, float time) { Transform t = go.transform; return vec(go, () => t.eulerAngles, v => t.eulerAngles = v, to, time); }
    static LTDescr lrot(GameObject go, Func<Vector3, Vector3> to, float time) { Transform t = go.transform; return vec(go, () => t.localEulerAngles, v => t.localEulerAngles = v, to, time); }
}

class LeanTweenDriver : MonoBehaviour
{
    void Update() { LeanTween.update(); }
}

// Catmull-Rom through pts[1..n-2]; the first and last points only shape the ends.
public class LTSpline
{
    public Vector3[] pts;

    public LTSpline(Vector3[] pts) { this.pts = pts; }

    public Vector3 point(float ratio)
    {
        int n = pts.Length - 3;
        int i = Math.Min((int)(ratio * n), n - 1);
        float u = ratio * n - i;
        Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
        return (b * 2f + (c - a) * u + (a * 2f - b * 5f + c * 4f - d) * (u * u) + (b * 3f - a - c * 3f + d) * (u * u * u)) * 0.5f;
    }
}

public static class LeanTest
{
    public static bool testsFinished;
    public static int tests, passes;

    public static string formatB(string str) { return "<b>" + str + "</b>"; }

    public static void overview() { Debug.Log(formatB("Final Report:") + " PASSED:" + passes + " FAILED:" + (tests - passes)); }
}
