/*
 * Reads the mouse once each Update, turns it into world space through Camera.main, and runs a
 * small state machine. A press inside this sprite's bounds starts a touch and records where it
 * began. Moving while the button is held raises drag events. Release raises drag end, touch up
 * and, if the pointer moved far enough, one swipe. Each interface method returns the same subject
 * every time, so subscribing twice gives two callbacks. Each instance checks only its own bounds,
 * so overlapping sprites would both start a touch.
 */
using System;
using UnityEngine;
using UniRx;

namespace UnityGame.Touch
{
    /// <summary>
    /// Turns the pointer into touch, drag and swipe events. A press must start on this object's
    /// sprite to begin a touch.
    /// </summary>
    public class ObservableTouch : MonoBehaviour,
        IObservableTouchDown, IObservableTouchUp, IObservableDragStart, IObservableDrag, IObservableDragEnd,
        IObservableSwipeUp, IObservableSwipeDown, IObservableSwipeLeft, IObservableSwipeRight
    {
        // ----------------------------------------------
        // Property
        /// <summary> World distance that a press must move to be a swipe. </summary>
        private const float SwipeDistance = 0.5f;

        private readonly Subject<Vector3> _TouchDown = new Subject<Vector3>();
        private readonly Subject<Vector3> _TouchUp = new Subject<Vector3>();
        private readonly Subject<Vector3> _DragStart = new Subject<Vector3>();
        private readonly Subject<Vector3> _Drag = new Subject<Vector3>();
        private readonly Subject<Vector3> _DragEnd = new Subject<Vector3>();
        private readonly Subject<Vector3> _SwipeUp = new Subject<Vector3>();
        private readonly Subject<Vector3> _SwipeDown = new Subject<Vector3>();
        private readonly Subject<Vector3> _SwipeLeft = new Subject<Vector3>();
        private readonly Subject<Vector3> _SwipeRight = new Subject<Vector3>();

        /// <summary>
        /// _IsTouch holds from a press on the sprite until the release; _IsDrag holds from the
        /// first move until the release.
        /// </summary>
        private bool _IsTouch = false;
        private bool _IsDrag = false;
        private Vector3 _StartPos = default;
        private Vector3 _LastPos = default;

        public IObservable<Vector3> OnTouchDown() => _TouchDown;
        public IObservable<Vector3> OnTouchUp() => _TouchUp;
        public IObservable<Vector3> OnDragStart() => _DragStart;
        public IObservable<Vector3> OnDrag() => _Drag;
        public IObservable<Vector3> OnDragEnd() => _DragEnd;
        public IObservable<Vector3> OnSwipeUp() => _SwipeUp;
        public IObservable<Vector3> OnSwipeDown() => _SwipeDown;
        public IObservable<Vector3> OnSwipeLeft() => _SwipeLeft;
        public IObservable<Vector3> OnSwipeRight() => _SwipeRight;

        // ----------------------------------------------
        // Local Method
        void Update()
        {
            // The position is read once, before the button checks, so every event in a frame
            // carries the same position.
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (Input.GetMouseButtonDown(0))
            {
                // A press off this sprite is ignored, so later moves and the release do nothing
                // for this object.
                if (!GetComponent<SpriteRenderer>().bounds.Contains(pos)) return;
                _IsTouch = true;
                _StartPos = _LastPos = pos;
                _TouchDown.OnNext(pos);
            }
            else if (!_IsTouch)
            {
                return;
            }
            else if (Input.GetMouseButton(0))
            {
                // Only x and y count, so a held pointer that has not moved raises no drag.
                // Example: a press at (-0.8, 1.1) followed by (-0.3, 0.6) gives DragStart at
                // (-0.8, 1.1) and Drag at (-0.3, 0.6).
                if (pos.x == _LastPos.x && pos.y == _LastPos.y) return;
                // The drag starts from the press position, so a follower keeps its grab offset.
                if (!_IsDrag) _DragStart.OnNext(_StartPos);
                // _IsDrag is set only after the check above, so DragStart fires once per press, on
                // the first move.
                _IsDrag = true;
                _LastPos = pos;
                _Drag.OnNext(pos);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                _IsTouch = false;
                // The release raises DragEnd (only after a drag), then TouchUp, then at most one
                // swipe.
                if (_IsDrag) _DragEnd.OnNext(pos);
                _IsDrag = false;
                _TouchUp.OnNext(pos);
                // The swipe is measured from the press, not from the last move, so a drag can also
                // count as a swipe.
                Swipe(pos - _StartPos, pos);
            }
        }

        /// <summary>
        /// A move past SwipeDistance is a swipe along its larger axis.
        /// </summary>
        private void Swipe(Vector3 move, Vector3 pos)
        {
            // Both axes under 0.5 count as a tap. A tie goes to the vertical axis: a move of (1,
            // -1) is a swipe down, (0, 1) is up and (-1, 0) is left.
            if (Mathf.Abs(move.x) < SwipeDistance && Mathf.Abs(move.y) < SwipeDistance) return;
            if (Mathf.Abs(move.y) >= Mathf.Abs(move.x))
                (move.y > 0 ? _SwipeUp : _SwipeDown).OnNext(pos);
            else
                (move.x > 0 ? _SwipeRight : _SwipeLeft).OnNext(pos);
        }
    }
}
