// Small replacement for KoganeUnityLib: the extension methods that the project calls.
using UnityEngine;

namespace KoganeUnityLib
{
    public static class KoganeExtensions
    {
        public static void SetPositionY(this Transform transform, float y) => transform.position.y = y;

        public static void SetColorA(this SpriteRenderer renderer, float a) => renderer.color.a = a;

        public static void SetActive(this Component component, bool value) => component.gameObject.SetActive(value);
    }
}
