/*
 * Tweens a sprite to the screen edge matching each swipe direction, using only the swipe
 * interfaces present on the same GameObject. The edges come from the main camera's viewport
 * corners, read once in Start, so later camera changes are not picked up.
 */
using UnityEngine;
using UnityGame.Touch;
using UniRx;

namespace UnityGame.App.Sample
{
    public class SampleSwipe : MonoBehaviour
    {
        // ----------------------------------------------
        // Local Method
        void Start()
        {
            var max_pos = Camera.main.ViewportToWorldPoint(new Vector3(1,1,0));
            var min_pos = Camera.main.ViewportToWorldPoint(new Vector3(0,0,0));
            // Half the sprite's world size, used to inset each target from its edge; e.g. a top
            // edge at y 5 and a height of 2 give a target y of 4.
            var size = GetComponent<SpriteRenderer>().bounds.size * 0.5f;

            IObservableSwipeUp on_swipe_up = GetComponent<IObservableSwipeUp>();
            if(null != on_swipe_up) on_swipe_up.OnSwipeUp().Subscribe(_ => {
                // Cancel first so a new swipe replaces any running 0.5 s move instead of
                // overlapping it.
                LeanTween.cancel(gameObject);
                LeanTween.moveY(gameObject, max_pos.y-size.y, 0.5f);
            });
            IObservableSwipeDown on_swipe_down = GetComponent<IObservableSwipeDown>();
            if(null != on_swipe_down) on_swipe_down.OnSwipeDown().Subscribe(_ => {
                LeanTween.cancel(gameObject);
                LeanTween.moveY(gameObject, min_pos.y+size.y, 0.5f);
            });
            IObservableSwipeRight on_swipe_right = GetComponent<IObservableSwipeRight>();
            if(null != on_swipe_right) on_swipe_right.OnSwipeRight().Subscribe(_ => {
                LeanTween.cancel(gameObject);
                LeanTween.moveX(gameObject, max_pos.x-size.x, 0.5f);
            });
            IObservableSwipeLeft on_swipe_left = GetComponent<IObservableSwipeLeft>();
            if(null != on_swipe_left) on_swipe_left.OnSwipeLeft().Subscribe(_ => {
                LeanTween.cancel(gameObject);
                LeanTween.moveX(gameObject, min_pos.x+size.x, 0.5f);
            });
        }

        void Update()
        {
        }
    }
}
