/*
 * Adapts the looping scroll list to the horizontal axis. The three overrides give the base class
 * item sizes and convert between positions and one scroll value. UpdateItems then adds or recycles
 * cells at both ends, so the laid-out content just covers the visible area.
 */
namespace UnityEngine.UI
{

	[AddComponentMenu("UI/Loop Horizontal Scroll Rect", 50)]
	[DisallowMultipleComponent]
    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        protected override float GetSize(RectTransform item)
        {
            // The size includes the spacing. For example, spacing 10 with a grid cell width of 100
            // gives 110. Without a grid, the item's preferred width is used instead.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.x;
            }
            else
            {
                size += LayoutUtility.GetPreferredWidth(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            // GetVector is the inverse of this, so GetVector(GetDimension(v)) gives (v.x, 0).
            return -vector.x;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(-value, 0);
        }

        protected override void Awake()
        {
            base.Awake();
            directionSign = +1;
			// content will be moved instead of scroll commonly
			// so this make contentConstraintCount as arrangement constraint are more meaningful
			GridLayoutGroup grid = content.GetComponent<GridLayoutGroup>();
            // Only a fixed row count is accepted, because the constraint count then sets the
            // number of rows in each column.
            if (grid != null && grid.constraint != GridLayoutGroup.Constraint.FixedRowCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // Cells are added at the end until the content reaches the view's right edge, or until
            // an add returns 0. For example, with the view max at 500, the content max at 300 and
            // 110-wide cells, the first add gives 110. Since 500 > 410, a second add gives 220.
            // Since 500 is not greater than 520, it stops.
            if (viewBounds.max.x > contentBounds.max.x)
            {
                float size = NewItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.max.x > contentBounds.max.x + totalSize)
                {
                    size = NewItemAtEnd();
                    totalSize += size;
                }

                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                float size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.max.x < contentBounds.max.x - threshold - totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }

                if (totalSize > 0)
                {
                    changed = true;
                }
            }

            // Handles the left edge in the same way as the right edge above.
            if (viewBounds.min.x < contentBounds.min.x)
            {
                float size = NewItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.min.x < contentBounds.min.x - totalSize)
                {
                    size = NewItemAtStart();
                    totalSize += size;
                }

                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                float size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.min.x > contentBounds.min.x + threshold + totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }

                if (totalSize > 0)
                {
                    changed = true;
                }
            }
            // True whenever any cell was added or removed on either side.
            return changed;
        }
    }
}
