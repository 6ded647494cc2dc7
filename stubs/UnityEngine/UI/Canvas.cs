// Stand-in of the Unity engine (headless): Canvas, CanvasGroup and RectTransformUtility; nothing is drawn, rects are plain math.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        // Lays out every active layout group and size fitter now instead of at the next frame.
        public static void ForceUpdateCanvases()
        {
            foreach (GameObject root in Engine.RootObjects)
            {
                LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)root.transform);
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField]
        private bool m_Interactable = true;
        [SerializeField]
        private bool m_BlocksRaycasts = true;
        [SerializeField]
        private bool m_IgnoreParentGroups;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public bool blocksRaycasts
        {
            get { return m_BlocksRaycasts; }
            set { m_BlocksRaycasts = value; }
        }

        public bool ignoreParentGroups
        {
            get { return m_IgnoreParentGroups; }
            set { m_IgnoreParentGroups = value; }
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
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static List<RectTransform> ActiveChildren(Transform parent)
        {
            List<RectTransform> children = new List<RectTransform>();
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                LayoutElement element = Find<LayoutElement>(child.gameObject);
                if (child.gameObject.activeSelf && (element == null || !element.ignoreLayout))
                {
                    children.Add((RectTransform)child);
                }
            }
            return children;
        }
    }
}
