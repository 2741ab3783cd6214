/*
 * Changes one channel of a struct value on a UI object. The code edits a copy and assigns it back,
 * because Color and Vector2 are structs and the property returns a copy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityGame.Core
{
    public static class ComponentExtension
    {
        public static void SetColorA(this Image image, float a)
        {
            var color = image.color;
            color.a = a;
            image.color = color;
        }

        public static void SetAnchoredPositionY(this RectTransform rect, float y)
        {
            var pos = rect.anchoredPosition;
            pos.y = y;
            rect.anchoredPosition = pos;
        }
    }
}
