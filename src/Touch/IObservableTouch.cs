/*
 * There is one interface per touch event, so a component can ask for only the events it needs.
 * ObservableTouch implements all nine and returns its own subject from each.
 */
using System;
using UnityEngine;

namespace UnityGame.Touch
{
    // Each event gives the pointer's world position.
    public interface IObservableTouchDown { IObservable<Vector3> OnTouchDown(); }
    public interface IObservableTouchUp { IObservable<Vector3> OnTouchUp(); }
    public interface IObservableDragStart { IObservable<Vector3> OnDragStart(); }
    public interface IObservableDrag { IObservable<Vector3> OnDrag(); }
    public interface IObservableDragEnd { IObservable<Vector3> OnDragEnd(); }
    public interface IObservableSwipeUp { IObservable<Vector3> OnSwipeUp(); }
    public interface IObservableSwipeDown { IObservable<Vector3> OnSwipeDown(); }
    public interface IObservableSwipeLeft { IObservable<Vector3> OnSwipeLeft(); }
    public interface IObservableSwipeRight { IObservable<Vector3> OnSwipeRight(); }
}
