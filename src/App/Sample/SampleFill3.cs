/*
 * A UI panel with no background that slides down into place from one canvas height above on open,
 * and back up on close, each over AnimSec (0.2 s).
 */
using UnityEngine;
using UnityEngine.Events;
using UnityGame.Core;
using UnityGame.Core.UI;

namespace UnityGame.App.Sample
{
	public class SampleFill3 : UIBase
    {
        // ----------------------------------------------
        // Property
		public override bool IsEnableBg {get{return false;}}
        protected override float AnimSec {get{return 0.2f;}}

        // ----------------------------------------------
        // Local Method
	    void Start ()
        {
        }
		void Update ()
        {
        }

        protected override void OpenAnim(UnityAction cb)
		{
            var rect = _UI.GetRectTransform();
            // Placed above the canvas first; the tween to Y 0 then brings it in and invokes the
            // callback when it completes.
            rect.SetAnchoredPositionY(_CanvasSize.y);
            LeanTween.moveY(rect, 0, AnimSec).setOnComplete(()=>cb?.Invoke());
		}
        protected override void CloseAnim(UnityAction cb)
		{
            var rect = _UI.GetRectTransform();
            LeanTween.moveY(rect, _CanvasSize.y, AnimSec).setOnComplete(()=>cb());
		}
  	}
}
