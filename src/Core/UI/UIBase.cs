using UnityEngine;
using UnityEngine.Events;

namespace UnityGame.Core.UI
{
    /// <summary>
    /// Window base: Open shows the panel _UI and Close hides it once the close animation ends.
    /// PopupBg reads IsEnableBg, IsShow, SiblingIndex and IsBgMask to place the backdrop.
    /// </summary>
    public class UIBase : MonoBehaviour
    {
        // ----------------------------------------------
        // Property
        public bool IsShow { get; private set; }
        public int SiblingIndex => transform.GetSiblingIndex();
        public virtual bool IsEnableBg {get{return true;}}
        public virtual bool IsBgMask {get{return true;}}
        protected virtual float AnimSec {get{return 0.3f;}}

        protected GameObject _UI = default;
        protected Vector2 _CanvasSize = default;

        // ----------------------------------------------
        // Local Method
        /// <summary>
        /// Set up in Awake, because the windows declare their own Start. The panel is the object
        /// named after the class, itself or its child, and starts closed.
        /// </summary>
        protected virtual void Awake()
        {
            _UI = name.Equals(GetType().Name) ? gameObject : transform.Find(GetType().Name)?.gameObject;
            _CanvasSize = GetComponentInParent<Canvas>().GetComponent<RectTransform>().sizeDelta;
            _UI.SetActive(false);
        }

        public void Open()
        {
            IsShow = true;
            _UI.SetActive(true);
            OpenAnim(null);
        }

        public void Close()
        {
            CloseAnim(() =>
            {
                IsShow = false;
                _UI.SetActive(false);
            });
        }

        /// <summary>
        /// The popup animation: the panel grows in over AnimSec.
        /// </summary>
        protected virtual void OpenAnim(UnityAction cb)
        {
            _UI.transform.localScale = Vector3.zero;
            LeanTween.scale(_UI, Vector3.one, AnimSec).setOnComplete(() => cb?.Invoke());
        }

        /// <summary>
        /// The panel shrinks out over AnimSec, then cb runs.
        /// </summary>
        protected virtual void CloseAnim(UnityAction cb)
        {
            LeanTween.scale(_UI, Vector3.zero, AnimSec).setOnComplete(() => cb());
        }
    }
}
