/*
 * Extension helpers for GameObject: name lookups, recursive layer changes, toggling direct
 * children, sending an event to IReceiveMessage components, and shorthand component getters.
 * FindObject searches the whole hierarchy including inactive objects, while FindEx only resolves a
 * name or path under the transform.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityGame.App.Action;

namespace UnityGame.Core
{
    public static class GameObjectExtension
    {
        public static GameObject FindObject(this GameObject parent, string name)
        {
            // Includes inactive objects and the parent itself, so the parent's own name can match;
            // the first match in traversal order wins.
            Transform[] trs = parent.GetComponentsInChildren<Transform>(true);
            foreach(Transform t in trs)
            {
                if(t.name == name)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static GameObject FindEx(this GameObject parent, string name)
        {
            // Transform.Find takes a name or slash-separated path relative to this transform and
            // returns null when nothing matches, which the null-conditional passes on as a null
            // result.
            return parent.transform.Find(name)?.gameObject;
        }
        
        public static void SetLayer(this GameObject gameObject, int layerNo)
        {
            gameObject.layer = layerNo;
            // Recurses through every descendant, not just direct children.
            foreach (Transform t in gameObject.transform)
            {
                SetLayer(t.gameObject, layerNo);
            }
        }
        
        public static void SetActiveChild(this GameObject gameObject, bool actived)
        {
            // Only direct children are toggled; the object itself and deeper descendants keep
            // their own active flags.
            foreach (Transform t in gameObject.transform)
            {
                t.gameObject.SetActive(actived);
            }
        }
        
        /// <summary>
        /// Calls OnReceive on every IReceiveMessage component of the object.
        /// </summary>
        public static void SendEvent(this GameObject gameObject)
        {
            foreach (var receiver in gameObject.GetComponents<IReceiveMessage>())
            {
                receiver.OnReceive();
            }
        }

        // Get Components
        
        public static RectTransform GetRectTransform(this GameObject go)
        {
            return go.GetComponent<RectTransform>();
        }

        public static Image GetImage(this GameObject go)
        {
            return go.GetComponent<Image>();
        }
        
        public static Button GetButton(this GameObject go)
        {
            return go.GetComponent<Button>();
        }

        public static Text GetText(this GameObject go)
        {
            return go.GetComponent<Text>();
        }
        
        /// <summary>
        /// Unlike GetText, this also searches descendants, inactive ones included, and returns the
        /// first Text found.
        /// </summary>
        public static Text GetChildText(this GameObject go) => go.GetComponentInChildren<Text>(true);
        
        public static Rigidbody GetRigidbody(this GameObject go)
        {
            return go.GetComponent<Rigidbody>();
        }
        
        public static Rigidbody2D GetRigidbody2D(this GameObject go)
        {
            return go.GetComponent<Rigidbody2D>();
        }
        
        public static SpriteRenderer GetSpriteRenderer(this GameObject go)
        {
            return go.GetComponent<SpriteRenderer>();
        }

        
        
    }
}
