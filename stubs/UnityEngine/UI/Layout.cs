// Stand-in of the Unity engine (headless): layout groups, size fitters and layout queries; sizes are plain estimates.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        protected abstract Vector2 preferredSize { get; }

        public float preferredWidth
        {
            get { return preferredSize.x; }
        }

        public float preferredHeight
        {
            get { return preferredSize.y; }
        }

        // Places the active children from the top left corner of the group's rect.
        public abstract void SetLayout();

        protected void Place(RectTransform child, float left, float top)
        {
            Rect area = rectTransform.rect;
            Rect r = child.rect;
            Vector3 p = child.localPosition;
            child.localPosition = new Vector3(area.x + left - r.x, area.y + area.height - top - (r.y + r.height), p.z);
        }

        protected virtual void Update()
        {
            SetLayout();
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        protected abstract bool vertical { get; }

        // The children in a row or column, each at its own size, spacing between them.
        protected override Vector2 preferredSize
        {
            get
            {
                Vector2 size = Vector2.zero;
                List<RectTransform> children = UIUtil.ActiveChildren(transform);
                foreach (RectTransform child in children)
                {
                    Rect r = child.rect;
                    size = vertical ? new Vector2(Mathf.Max(size.x, r.width), size.y + r.height) : new Vector2(size.x + r.width, Mathf.Max(size.y, r.height));
                }
                float gaps = children.Count > 1 ? (children.Count - 1) * m_Spacing : 0f;
                return vertical ? new Vector2(size.x, size.y + gaps) : new Vector2(size.x + gaps, size.y);
            }
        }

        public override void SetLayout()
        {
            float offset = 0f;
            foreach (RectTransform child in UIUtil.ActiveChildren(transform))
            {
                Place(child, vertical ? 0f : offset, vertical ? offset : 0f);
                offset += (vertical ? child.rect.height : child.rect.width) + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override bool vertical
        {
            get { return false; }
        }
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected override bool vertical
        {
            get { return true; }
        }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint
        {
            Flexible = 0,
            FixedColumnCount = 1,
            FixedRowCount = 2
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        [SerializeField]
        private Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        private Vector2 m_Spacing = Vector2.zero;
        [SerializeField]
        private Constraint m_Constraint = Constraint.Flexible;
        [SerializeField]
        private int m_ConstraintCount = 2;
        [SerializeField]
        private Axis m_StartAxis = Axis.Horizontal;

        public Vector2 cellSize
        {
            get { return m_CellSize; }
            set { m_CellSize = value; }
        }

        public Vector2 spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }

        public Constraint constraint
        {
            get { return m_Constraint; }
            set { m_Constraint = value; }
        }

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Mathf.Max(1, value); }
        }

        public Axis startAxis
        {
            get { return m_StartAxis; }
            set { m_StartAxis = value; }
        }

        // Columns and rows for count cells: fixed by the constraint, else as many columns as the rect's width holds.
        private void GetGrid(int count, out int columns, out int rows)
        {
            if (m_Constraint == Constraint.FixedColumnCount)
            {
                columns = m_ConstraintCount;
                rows = Mathf.Max(1, (count + columns - 1) / columns);
            }
            else if (m_Constraint == Constraint.FixedRowCount)
            {
                rows = m_ConstraintCount;
                columns = Mathf.Max(1, (count + rows - 1) / rows);
            }
            else
            {
                columns = Mathf.Max(1, (int)((rectTransform.rect.width + m_Spacing.x) / (m_CellSize.x + m_Spacing.x)));
                rows = Mathf.Max(1, (count + columns - 1) / columns);
            }
        }

        protected override Vector2 preferredSize
        {
            get
            {
                int count = UIUtil.ActiveChildren(transform).Count;
                int columns, rows;
                GetGrid(count, out columns, out rows);
                if (count == 0)
                {
                    return Vector2.zero;
                }
                return new Vector2(columns * m_CellSize.x + (columns - 1) * m_Spacing.x, rows * m_CellSize.y + (rows - 1) * m_Spacing.y);
            }
        }

        public override void SetLayout()
        {
            List<RectTransform> children = UIUtil.ActiveChildren(transform);
            int columns, rows;
            GetGrid(children.Count, out columns, out rows);
            for (int i = 0; i < children.Count; i++)
            {
                int column = m_StartAxis == Axis.Horizontal ? i % columns : i / rows;
                int row = m_StartAxis == Axis.Horizontal ? i / columns : i % rows;
                children[i].sizeDelta = m_CellSize;
                Place(children[i], column * (m_CellSize.x + m_Spacing.x), row * (m_CellSize.y + m_Spacing.y));
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained = 0,
            PreferredSize = 2
        }

        [SerializeField]
        private FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField]
        private FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set { m_HorizontalFit = value; }
        }

        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { m_VerticalFit = value; }
        }

        public void SetLayout()
        {
            RectTransform rt = (RectTransform)transform;
            Vector2 size = rt.sizeDelta;
            if (m_HorizontalFit == FitMode.PreferredSize)
            {
                size.x = LayoutUtility.GetPreferredWidth(rt);
            }
            if (m_VerticalFit == FitMode.PreferredSize)
            {
                size.y = LayoutUtility.GetPreferredHeight(rt);
            }
            rt.sizeDelta = size;
        }

        protected virtual void Update()
        {
            SetLayout();
        }
    }

    public class LayoutElement : UIBehaviour
    {
        [SerializeField]
        private bool m_IgnoreLayout;
        [SerializeField]
        private float m_PreferredWidth = -1f;
        [SerializeField]
        private float m_PreferredHeight = -1f;

        public bool ignoreLayout
        {
            get { return m_IgnoreLayout; }
            set { m_IgnoreLayout = value; }
        }

        public float preferredWidth
        {
            get { return m_PreferredWidth; }
            set { m_PreferredWidth = value; }
        }

        public float preferredHeight
        {
            get { return m_PreferredHeight; }
            set { m_PreferredHeight = value; }
        }
    }

    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect)
        {
            return GetPreferred(rect, 0);
        }

        public static float GetPreferredHeight(RectTransform rect)
        {
            return GetPreferred(rect, 1);
        }

        // A plain estimate: a LayoutElement's preferred size, else a layout group's, else a Text's, else the rect's own size.
        private static float GetPreferred(RectTransform rect, int axis)
        {
            GameObject go = rect.gameObject;
            LayoutElement element = UIUtil.Find<LayoutElement>(go);
            float size = element == null || !element.enabled ? -1f : axis == 0 ? element.preferredWidth : element.preferredHeight;
            if (size >= 0f)
            {
                return size;
            }
            LayoutGroup group = UIUtil.Find<LayoutGroup>(go);
            if (group != null && group.enabled)
            {
                return axis == 0 ? group.preferredWidth : group.preferredHeight;
            }
            Text text = UIUtil.Find<Text>(go);
            if (text != null && text.enabled)
            {
                return axis == 0 ? text.preferredWidth : text.preferredHeight;
            }
            return axis == 0 ? rect.rect.width : rect.rect.height;
        }
    }

    public static class LayoutRebuilder
    {
        // Lays out the children first, so a group sees the sizes its children's fitters give them.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (!layoutRoot.gameObject.activeInHierarchy)
            {
                return;
            }
            for (int i = 0; i < layoutRoot.childCount; i++)
            {
                ForceRebuildLayoutImmediate((RectTransform)layoutRoot.GetChild(i));
            }
            ContentSizeFitter fitter = UIUtil.Find<ContentSizeFitter>(layoutRoot.gameObject);
            if (fitter != null && fitter.enabled)
            {
                fitter.SetLayout();
            }
            LayoutGroup group = UIUtil.Find<LayoutGroup>(layoutRoot.gameObject);
            if (group != null && group.enabled)
            {
                group.SetLayout();
            }
        }
    }
}
