/*
 * Makes a sprite follow drag input from the touch interfaces found on the same GameObject,
 * subscribing only to those GetComponent returns. Drag start records a grab offset. Each drag
 * event moves the object, puts it on the Ignore Raycast layer and raises its sorting order, and
 * drag end restores both one frame later.
 */
using UnityEngine;
using UnityGame.Core;
using UnityGame.Touch;
using UniRx;

namespace UnityGame.App.Sample
{
    public class SampleDrag : MonoBehaviour
    {
        // ----------------------------------------------
        // Local Method
        void Start()
        {
            var render = gameObject.GetSpriteRenderer();
            var layer_def = gameObject.layer;
            var layer_ignore = LayerMask.NameToLayer("Ignore Raycast");
            var sorting = render.sortingOrder;

            // Shared by the start and drag handlers; e.g. a press at (2,3) on an object at (1,1)
            // gives (1,2), so dragging to (5,5) puts it at (4,3).
            var offset = Vector3.zero;

            IObservableDragStart on_drag_start = GetComponent<IObservableDragStart>();
            if(null != on_drag_start) on_drag_start.OnDragStart().Subscribe(pos => {
                offset = pos - transform.position;
            });
            IObservableDrag on_drag = GetComponent<IObservableDrag>();
            if(null != on_drag) on_drag.OnDrag().Subscribe(pos => {
                transform.position = pos - offset;

                gameObject.layer = layer_ignore;
                // Based on the value captured in Start, so repeated drag events keep it at
                // original plus one instead of climbing.
                render.sortingOrder = sorting + 1;
            });
            IObservableDragEnd on_drag_end = GetComponent<IObservableDragEnd>();
            if(null != on_drag_end) on_drag_end.OnDragEnd().Subscribe(pos => {
                Debug.Log(string.Format("OnDragEnd {0}", gameObject.name));

                Observable.NextFrame().Subscribe(_ => {
                    gameObject.layer = layer_def;
                    render.sortingOrder = sorting;
                });
            });
            IObservableTouchDown on_touch_down = GetComponent<IObservableTouchDown>();
            if(null != on_touch_down) on_touch_down.OnTouchDown().Subscribe(pos => {
                Debug.Log(string.Format("OnTouchDown {0}", gameObject.name));
            });
            IObservableTouchUp on_touch_up = GetComponent<IObservableTouchUp>();
            if(null != on_touch_up) on_touch_up.OnTouchUp().Subscribe(pos => {
                Debug.Log(string.Format("OnTouchUp {0}", gameObject.name));
            });
        }
        void Update()
        {
        }
    }
}
