// Stand-in of the Unity engine (headless): Canvas, CanvasGroup and RectTransformUtility; nothing is drawn, rects are plain math.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField]
        private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public static class RectTransformUtility
    {
        // Screen and world coordinates are the same plane here: the point is tested against the rect placed at the transform's position.
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Rect r = rect.rect;
            Vector3 p = rect.position;
            float x = screenPoint.x - p.x;
            float y = screenPoint.y - p.y;
            return x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
        }
    }
}

namespace UnityEngine.UI
{
    internal static class UIUtil
    {
        // Looks a component up without the placeholder rule of GetComponent, which would add a missing one.
        public static T Find<T>(GameObject go) where T : class
        {
            return go.Find(typeof(T)) as T;
        }

        public static List<RectTransform> ActiveChildren(Transform parent)
        {
            List<RectTransform> children = new List<RectTransform>();
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    children.Add((RectTransform)child);
                }
            }
            return children;
        }
    }
}
