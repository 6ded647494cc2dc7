/*
 * Replacement of the base class of the scroll-list add-on whose other files the game carries; written from its
 * callers. Base of the looping scroll lists (LoopVerticalScrollRect, LoopHorizontalScrollRect). Cells come
 * from prefabSource and get their data from dataSource. This build draws nothing and has no viewport
 * to measure, so RefillCells keeps every cell from the offset up to totalCount under content, in
 * order, and UpdateItems is never asked to trim them; dragging moves content along the scroll axis.
 */
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public LoopScrollPrefabSource prefabSource = new LoopScrollPrefabSource();
        public int totalCount;
        [NonSerialized]
        public LoopScrollDataSource dataSource = LoopScrollSendIndexSource.Instance;
        public float threshold = 100;
        public RectTransform content;

        // Once set, each cell also gets ScrollCellContent(objectsToFill[idx]).
        public object[] objectsToFill
        {
            set { dataSource = value == null ? (LoopScrollDataSource)LoopScrollSendIndexSource.Instance : new LoopScrollArraySource<object>(value); }
        }

        protected int itemTypeStart = 0;
        protected int itemTypeEnd = 0;
        protected int directionSign = 0;
        protected GridLayoutGroup m_GridLayout = null;
        private float m_ContentSpacing = 0;
        private bool m_Dragging = false;

        protected float contentSpacing { get { return m_ContentSpacing; } }

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        protected override void Awake()
        {
            base.Awake();
            if (content == null)
            {
                Transform child = transform.Find("Content");
                if (child == null)
                {
                    child = new GameObject("Content", typeof(RectTransform)).transform;
                    child.SetParent(transform, false);
                }
                content = child as RectTransform;
            }
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
            if (m_GridLayout != null)
            {
                m_ContentSpacing = Mathf.Abs(GetDimension(m_GridLayout.spacing));
            }
            else
            {
                HorizontalOrVerticalLayoutGroup layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                m_ContentSpacing = layout != null ? layout.spacing : 0;
            }
        }

        public void RefillCells(int offset = 0)
        {
            while (itemTypeEnd > itemTypeStart)
            {
                DeleteItemAtEnd();
            }
            itemTypeStart = itemTypeEnd = Mathf.Clamp(offset, 0, Mathf.Max(0, totalCount));
            if (string.IsNullOrEmpty(prefabSource.prefabName))
            {
                Debug.LogWarning("[LoopScrollRect] " + name + " has no cell prefab, no cells made");
                return;
            }
            while (itemTypeEnd < totalCount)
            {
                NewItemAtEnd();
            }
        }

        public void RefreshCells()
        {
            for (int idx = itemTypeStart; idx < itemTypeEnd; idx++)
            {
                ProvideData(content.GetChild(idx - itemTypeStart), idx);
            }
        }

        // Brings the cell at index to the start of the list, rebuilding from it when it is not among the
        // cells made; with no viewport there is nothing to animate, so speed is not used.
        public void SrollToCell(int index, float speed)
        {
            if (index < 0 || index >= totalCount)
            {
                Debug.LogWarning("[LoopScrollRect] invalid index " + index);
                return;
            }
            if (index < itemTypeStart || index >= itemTypeEnd)
            {
                RefillCells(index);
            }
            float offset = 0;
            for (int idx = itemTypeStart; idx < index; idx++)
            {
                offset += GetSize(content.GetChild(idx - itemTypeStart) as RectTransform);
            }
            content.anchoredPosition = GetVector(offset);
        }

        protected float NewItemAtStart()
        {
            if (itemTypeStart <= 0)
            {
                return 0;
            }
            itemTypeStart--;
            RectTransform item = InstantiateNextItem(itemTypeStart);
            item.SetAsFirstSibling();
            return GetSize(item);
        }

        protected float NewItemAtEnd()
        {
            if (itemTypeEnd >= totalCount)
            {
                return 0;
            }
            RectTransform item = InstantiateNextItem(itemTypeEnd);
            itemTypeEnd++;
            return GetSize(item);
        }

        protected float DeleteItemAtStart()
        {
            if (itemTypeEnd <= itemTypeStart)
            {
                return 0;
            }
            RectTransform item = content.GetChild(0) as RectTransform;
            float size = GetSize(item);
            prefabSource.ReturnObject(item);
            itemTypeStart++;
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            if (itemTypeEnd <= itemTypeStart)
            {
                return 0;
            }
            RectTransform item = content.GetChild(content.childCount - 1) as RectTransform;
            float size = GetSize(item);
            prefabSource.ReturnObject(item);
            itemTypeEnd--;
            return size;
        }

        private RectTransform InstantiateNextItem(int idx)
        {
            RectTransform item = prefabSource.GetObject().transform as RectTransform;
            item.SetParent(content, false);
            ProvideData(item, idx);
            return item;
        }

        // A cell always gets its index; an array data source then sends its content too.
        private void ProvideData(Transform item, int idx)
        {
            if (dataSource != LoopScrollSendIndexSource.Instance)
            {
                LoopScrollSendIndexSource.Instance.ProvideData(item, idx);
            }
            dataSource.ProvideData(item, idx);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (m_Dragging)
            {
                content.anchoredPosition += GetVector(GetDimension(eventData.delta));
            }
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }
    }
}
