// Small replacement for DOTween (DG.Tweening): tweens advance every frame by game time. LeanTween's
// replacement runs on the same Tween.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InCubic,
        OutCubic,
    }

    public enum RotateMode
    {
        Fast,
    }

    public class Tween
    {
        internal static readonly List<Tween> All = new List<Tween>();

        internal readonly object _Target;
        private readonly float _Duration;
        private readonly Func<bool, Action<float>> _Make;
        private Action<float> _Apply;
        private float _Time;
        private int _Loops = 1, _LoopsDone;
        private bool _Relative;
        /// <summary>
        /// With no SetEase call the ease here is Linear, whereas DOTween's default ease is OutQuad.
        /// </summary>
        private Ease _Ease;
        private Action _OnStart, _OnComplete;

        /// <param name="make">Reads the start value once the tween starts, and returns how to set
        /// it at a given progress; its argument says whether the end value is relative.</param>
        protected internal Tween(object target, float duration, Func<bool, Action<float>> make)
        {
            _Target = target;
            _Duration = duration;
            _Make = make;
            All.Add(this);
        }

        internal static Func<bool, Action<float>> Lerp(Func<Vector3> get, Action<Vector3> set, Vector3 end) => relative =>
        {
            var from = get();
            var to = relative ? from + end : end;
            return p => set(from + (to - from) * p);
        };

        internal static Func<bool, Action<float>> Lerp(Func<float> get, Action<float> set, float end) => Lerp(() => new Vector3(get(), 0, 0), v => set(v.x), new Vector3(end, 0, 0));

        internal static void UpdateAll(float sec)
        {
            foreach (var t in All.ToList())
            {
                if (All.Contains(t)) t.Step(sec);
            }
        }

        private void Step(float sec)
        {
            if (_Apply == null)
            {
                _Apply = _Make(_Relative);
                _OnStart?.Invoke();
            }
            _Time += sec;
            float p = _Duration <= 0 ? 1 : Math.Min(_Time / _Duration, 1);
            _Apply(_Ease == Ease.InCubic ? p * p * p : _Ease == Ease.OutCubic ? 1 - (1 - p) * (1 - p) * (1 - p) : p);
            if (p < 1) return;
            _Time -= _Duration;
            if (_Loops < 0 || ++_LoopsDone < _Loops) return;
            All.Remove(this);
            _OnComplete?.Invoke();
        }

        public Tween SetEase(Ease ease)
        {
            _Ease = ease;
            return this;
        }

        public Tween SetRelative(bool relative)
        {
            _Relative = relative;
            return this;
        }

        /// <summary> -1 loops forever. </summary>
        public Tween SetLoops(int loops)
        {
            _Loops = loops;
            return this;
        }

        public Tween OnStart(Action action)
        {
            _OnStart = action;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            _OnComplete = action;
            return this;
        }

        public void Kill(bool complete = false)
        {
            All.Remove(this);
            if (!complete) return;
            _Apply?.Invoke(1);
            _OnComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        public static Tween ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration) => new Tween(null, duration, Tween.Lerp(() => getter().a, a =>
        {
            var c = getter();
            c.a = a;
            setter(c);
        }, endValue));
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMoveY(this Transform transform, float endValue, float duration) => new Tween(transform, duration, Tween.Lerp(() => transform.position.y, y => transform.position.y = y, endValue));
        /// <summary>
        /// Here the mode is ignored and each Euler angle is interpolated on its own, so a turn does
        /// not take the shortest way as DOTween's Fast mode does.
        /// </summary>
        public static Tween DORotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => new Tween(transform, duration, Tween.Lerp(() => transform.eulerAngles, v => transform.eulerAngles = v, endValue));
        public static Tween DOFade(this SpriteRenderer renderer, float endValue, float duration) => DOTween.ToAlpha(() => renderer.color, c => renderer.color = c, endValue, duration);
    }
}
