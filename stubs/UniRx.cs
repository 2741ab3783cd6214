// Small replacement for UniRx: its operators are handed on to System.Reactive, and its triggers are
// components that push the engine stand-in's messages.
using System;
using System.Reactive;
using System.Reactive.Disposables;
using UnityEngine;

namespace UniRx
{
    public class Subject<T> : IObservable<T>
    {
        private readonly System.Reactive.Subjects.Subject<T> _Inner = new System.Reactive.Subjects.Subject<T>();

        public void OnNext(T value) => _Inner.OnNext(value);
        public IDisposable Subscribe(IObserver<T> observer) => _Inner.Subscribe(observer);
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => System.ObservableExtensions.Subscribe(source, onNext);
    }

    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => System.Reactive.Linq.Observable.Where(source, predicate);

        /// <summary> Fires once, on the next frame. </summary>
        public static IObservable<Unit> NextFrame() => System.Reactive.Linq.Observable.Create<Unit>(o =>
        {
            Engine.NextFrame(() =>
            {
                o.OnNext(Unit.Default);
                o.OnCompleted();
            });
            // Disposing the subscription here does not cancel the pending callback, whereas
            // UniRx's NextFrame stops when it is disposed.
            return Disposable.Empty;
        });
    }
}

namespace UniRx.Triggers
{
    public class ObservableTrigger : MonoBehaviour
    {
        internal readonly Subject<Unit> _Update = new Subject<Unit>();
        internal readonly Subject<Unit> _FixedUpdate = new Subject<Unit>();

        private void Update() => _Update.OnNext(Unit.Default);
        private void FixedUpdate() => _FixedUpdate.OnNext(Unit.Default);
    }

    public static class ObservableTriggerExtensions
    {
        public static IObservable<Unit> UpdateAsObservable(this Component component) => Trigger(component)._Update;
        public static IObservable<Unit> FixedUpdateAsObservable(this Component component) => Trigger(component)._FixedUpdate;

        private static ObservableTrigger Trigger(Component component) => component.GetComponent<ObservableTrigger>() ?? component.gameObject.AddComponent<ObservableTrigger>();
    }
}
