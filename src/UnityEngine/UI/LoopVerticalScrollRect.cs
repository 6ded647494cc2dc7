/*
 * Specialises LoopScrollRect for vertical scrolling: gives item height, maps the scroll axis to y,
 * and decides when to add or recycle items at either edge. Items are created at an edge when the
 * viewport reaches past the content and removed once the content reaches past the viewport by more
 * than threshold, so only a band around the visible area exists.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// Optimized ScrollRect that enables vertical infinite scrolling,
    /// by recycling invisible items and reusing them to show new content.
    /// </summary>
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Spacing plus the grid cell height, or else the item's preferred height: spacing 10 with
        /// cells 100 gives 110.
        /// </summary>
        protected override float GetSize(RectTransform item)
        {
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                size += LayoutUtility.GetPreferredHeight(item);
            }

            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();

            // Set after base.Awake, so this value is the one left in effect.
            directionSign = -1;

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only FixedColumnCount grids are accepted; any other constraint is just logged, not
            // blocked.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        /// <summary>
        /// Handles the bottom edge, then the top. Each loop stops when a call returns size 0,
        /// meaning nothing more can be added or removed. The result is true if any item changed.
        /// </summary>
        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            if (viewBounds.min.y < contentBounds.min.y)
            {
                var size = NewItemAtEnd();
                var offset = size;
                // offset tracks the growth without measuring bounds again. View bottom -500 and
                // content bottom -300: after a 110 item, -500 < -410 still holds; after a second,
                // -500 < -520 fails, so it stops.
                while (size > 0 && viewBounds.min.y < contentBounds.min.y - offset)
                {
                    size = NewItemAtEnd();
                    offset += size;
                }

                if (offset > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                var size = DeleteItemAtEnd();
                var offset = size;
                while (size > 0 && viewBounds.min.y > contentBounds.min.y + threshold + offset)
                {
                    size = DeleteItemAtEnd();
                    offset += size;
                }

                if (offset > 0)
                {
                    changed = true;
                }
            }

            if (viewBounds.max.y > contentBounds.max.y)
            {
                var size = NewItemAtStart();
                var offset = size;
                while (size > 0 && viewBounds.max.y > contentBounds.max.y + offset)
                {
                    size = NewItemAtStart();
                    offset += size;
                }

                if (offset > 0)
                {
                    changed = true;
                }
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                var size = DeleteItemAtStart();
                var offset = size;
                while (size > 0 && viewBounds.max.y < contentBounds.max.y - threshold - offset)
                {
                    size = DeleteItemAtStart();
                    offset += size;
                }

                if (offset > 0)
                {
                    changed = true;
                }
            }

            return changed;
        }
    }
}
