// Small replacement for LeanTween: its tweens run on the DOTween replacement's Tween.
using System;
using UnityEngine;
using DG.Tweening;

public class LTDescr : Tween
{
    internal LTDescr(GameObject target, float time, Func<bool, Action<float>> make) : base(target, time, make)
    {
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        OnComplete(onComplete);
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr moveX(GameObject go, float to, float time) => new LTDescr(go, time, Tween.Lerp(() => go.transform.position.x, x => go.transform.position.x = x, to));
    public static LTDescr moveY(GameObject go, float to, float time) => new LTDescr(go, time, Tween.Lerp(() => go.transform.position.y, y => go.transform.position.y = y, to));
    public static LTDescr moveY(RectTransform rect, float to, float time) => new LTDescr(rect.gameObject, time, Tween.Lerp(() => rect.anchoredPosition.y, y => rect.anchoredPosition.y = y, to));
    public static LTDescr scale(GameObject go, Vector3 to, float time) => new LTDescr(go, time, Tween.Lerp(() => go.transform.localScale, v => go.transform.localScale = v, to));

    public static void cancel(GameObject go) => Tween.All.RemoveAll(t => t._Target == go);
}
