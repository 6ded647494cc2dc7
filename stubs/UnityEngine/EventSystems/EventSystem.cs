// Stand-in of the Unity engine (headless): EventSystem, whose raycast finds the UI graphics under a screen point.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;

        // The one that awoke last; when there is none, one is made on first use.
        public static EventSystem current
        {
            get
            {
                if (s_Current == null)
                {
                    s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_Current;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            s_Current = this;
        }

        protected override void OnDestroy()
        {
            if (s_Current == this)
            {
                s_Current = null;
            }
            base.OnDestroy();
        }

        // Every active graphic whose rect holds the position, the last drawn (topmost) first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (GameObject root in Engine.RootObjects)
            {
                Collect(root.transform, eventData.position, raycastResults);
            }
            raycastResults.Reverse();
        }

        private static void Collect(Transform t, Vector2 position, List<RaycastResult> results)
        {
            if (!t.gameObject.activeSelf)
            {
                return;
            }
            Graphic graphic = UIUtil.Find<Graphic>(t.gameObject);
            if (graphic != null && graphic.isActiveAndEnabled
                && RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, position, null))
            {
                results.Add(new RaycastResult { gameObject = t.gameObject });
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Collect(t.GetChild(i), position, results);
            }
        }
    }
}
