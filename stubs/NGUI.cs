// Stand-in for the NGUI toolkit: widgets with no atlas or renderer, the tweens, which move their value
// from `from` to `to` over `duration` once `delay` has passed and then run onFinished, and EventDelegate,
// which calls a method by name.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
    public int depth;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UISprite : UIWidget
{
    public string spriteName;

    // Would size the sprite to its image; there is no atlas here to size from.
    public void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mElapsed;

    protected abstract void OnUpdate(float factor);

    void Update()
    {
        mElapsed += Time.deltaTime;
        if (mElapsed < delay) return;
        // Unlike NGUI's UITweener, this stub has no animation curve and no Loop or PingPong style:
        // the factor rises in a straight line from 0 to 1, and the tween plays only once.
        float factor = duration > 0f ? Math.Min(1f, (mElapsed - delay) / duration) : 1f;
        OnUpdate(factor);
        if (factor < 1f) return;
        enabled = false;
        EventDelegate.Execute(onFinished);
    }

    // Adds the tween to the object, or reuses the one it has, and starts it again.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.delay = 0f;
        tween.mElapsed = 0f;
        tween.enabled = true;
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.localRotation.eulerAngles;
        tween.to = rot.eulerAngles;
        return tween;
    }
}

// Fades the object's widget.
public class TweenAlpha : UITweener
{
    public float from, to;

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = from + (to - from) * factor;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget != null ? widget.alpha : 1f;
        tween.to = alpha;
        return tween;
    }
}

public class EventDelegate
{
    public class Parameter
    {
        public UnityEngine.Object obj;
        public Type expectedType;
    }

    readonly MonoBehaviour mTarget;
    readonly string mMethodName;

    public Parameter[] parameters;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
        System.Reflection.MethodInfo method = Host.MethodsNamed(target.GetType(), methodName).FirstOrDefault();
        parameters = new Parameter[method == null ? 0 : method.GetParameters().Length];
    }

    public void Execute()
    {
        mTarget.Call(mMethodName, Array.ConvertAll(parameters, p => (object)p?.obj));
    }

    // An equal delegate, the same method on the same target, is not added twice.
    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        foreach (EventDelegate e in list)
            if (e.mTarget == ev.mTarget && e.mMethodName == ev.mMethodName) return;
        list.Add(ev);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate e in list.ToArray()) e.Execute();
    }
}
