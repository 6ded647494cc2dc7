// Stand-in of the Unity engine (headless): Transform and RectTransform; positions are plain stored values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }

        private bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_Parent)
            {
                if (t == p) return true;
            }
            return false;
        }

        internal void AttachChild(Transform child)
        {
            child.m_Parent = this;
            children.Add(child);
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p != null && p.IsChildOf(this))
            {
                Debug.LogError("SetParent: a transform cannot be parented to itself or its child");
                return;
            }
            GameObject go = gameObject;
            Vector3 wp = position;
            Quaternion wr = rotation;
            bool was = go.activeInHierarchy;
            if (m_Parent != null) m_Parent.children.Remove(this);
            m_Parent = null;
            if (p != null) p.AttachChild(this);
            // Only the world position and rotation are restored here, and the local scale is left
            // as it was. Unity also adjusts the local scale so that the world scale stays the
            // same.
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
            }
            if (p != null && p.gameObject.inScene && !go.inScene)
            {
                go.EnterScene(true);
            }
            else if (go.inScene)
            {
                bool now = go.activeInHierarchy;
                if (!was && now) Engine.Activate(go);
                else if (was && !now) Engine.Deactivate(go);
            }
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children)
                {
                    if (c.name == part && !c.destroyed)
                    {
                        next = c;
                        break;
                    }
                }
                // A missing child under a placeholder object is created with that name instead of
                // giving null, while Unity's Find never creates a child.
                if (next == null && t.gameObject.isPlaceholder) next = t.gameObject.CreateChild(part).transform;
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null) return;
            List<Transform> list = m_Parent.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }

        /// <summary>
        /// The world position is the parent's world position plus the local one, ignoring the
        /// parent's rotation and scale, while Unity applies the parent's full rotation and scale to
        /// the local position.
        /// </summary>
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
    }

    // Every GameObject's transform is a RectTransform, centred on its position (the anchored position is
    // the local x/y).
    public class RectTransform : Transform
    {
        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        public Rect rect { get { return new Rect(-m_SizeDelta.x / 2f, -m_SizeDelta.y / 2f, m_SizeDelta.x, m_SizeDelta.y); } }
    }
}
