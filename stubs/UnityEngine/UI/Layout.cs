// Stand-in of the Unity engine (headless): layout groups and layout queries; sizes are plain estimates.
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

        /// <summary>
        /// The group is laid out again on every Update here, while Unity lays groups out in its
        /// layout rebuild pass only after they are marked dirty.
        /// </summary>
        protected virtual void Update()
        {
            SetLayout();
        }
    }

    // The base of Unity's row and column groups, whose spacing the game reads; no object here carries one.
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField]
        private float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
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

        [SerializeField]
        private Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField]
        private Vector2 m_Spacing = Vector2.zero;
        [SerializeField]
        private Constraint m_Constraint = Constraint.Flexible;
        [SerializeField]
        private int m_ConstraintCount = 2;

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
            int columns;
            GetGrid(children.Count, out columns, out _);
            for (int i = 0; i < children.Count; i++)
            {
                children[i].sizeDelta = m_CellSize;
                // Cells start at the top left with no padding, child alignment, start corner or
                // start axis, which Unity's grid applies and this stub does not have.
                Place(children[i], i % columns * (m_CellSize.x + m_Spacing.x), i / columns * (m_CellSize.y + m_Spacing.y));
            }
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

        // A plain estimate: a layout group's preferred size, else a Text's, else the rect's own size.
        private static float GetPreferred(RectTransform rect, int axis)
        {
            GameObject go = rect.gameObject;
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
            // With no enabled layout group or Text, this stub gives the rect's own size. Unity's
            // LayoutUtility gives 0 when no layout element reports one, and also counts elements
            // such as Image.
            return axis == 0 ? rect.rect.width : rect.rect.height;
        }
    }
}
