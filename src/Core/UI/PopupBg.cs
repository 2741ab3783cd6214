/*
 * Keeps one shared popup background just below the topmost shown popup that enables a background.
 * Start resolves the background object, the image under Root, its starting alpha and a UIBase
 * list, then each frame sets the alpha, shows Root and moves the background.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace UnityGame.Core.UI
{
    public class PopupBg : MonoBehaviour
    {
        
        private void Start()
        {
            GameObject ui = name.Equals(GetType().Name) ? gameObject : null;
            // Falls back to a child named after this type.
            ui = ui ? ui : transform.Find(GetType().Name)?.gameObject;
            var root = ui.FindEx("Root");
            var image = root.GetComponentInChildren<Image>();
            float a = image.color.a;
            
            // Gathered once at Start, from children or else from the parent's children.
            var list = transform.GetComponentsInChildren<UIBase>()?.ToList();
            if (list == null || list.Count == 0)
                list =  transform.parent?.GetComponentsInChildren<UIBase>()?.ToList();
            
            this.UpdateAsObservable().Subscribe(b => {
                bool isShow = false;
                int maxIndex = 0;
                list.ForEach(d =>
                {
                    if (d.IsEnableBg && d.IsShow)
                    {
                        isShow = true;
                        maxIndex = Mathf.Max(maxIndex, d.SiblingIndex);
                        // maxIndex is raised first, so a later popup with an equal or higher index
                        // overrides the alpha.
                        if (maxIndex == d.SiblingIndex)
                        {
                            image.SetColorA(!d.IsBgMask ? 1 / 255f : a);
                        }
                    }
                });
                root.SetActive(isShow);
                if (isShow)
                {
                    // Example: shown popups at 3 and 5 request index 4; one popup at 0 clamps to
                    // 0.
                    ui.transform.SetSiblingIndex(Mathf.Max(maxIndex - 1,0));
                }
            });
        }
    }
}
