// Stand-in of the Unity engine (headless): GameObject, with components, activation, tags and messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool inScene;
        internal bool isPlaceholder;
        internal bool dontDestroyOnLoad;
        /// <summary>
        /// Unity's tag is a property whose setter throws for a tag the project does not define.
        /// This field takes any string.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, false)
        {
            EnterScene(true);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        // An object outside the scene (a prefab asset, or a copy being built); EnterScene puts it in.
        internal GameObject(string name, bool unused)
        {
            this.name = name;
            RectTransform t = new RectTransform();
            t.m_GameObject = this;
            components.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.m_Parent;
                return m_ActiveSelf && !destroyed && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (!inScene) return;
            bool now = activeInHierarchy;
            if (!was && now) Engine.Activate(this);
            else if (was && !now) Engine.Deactivate(this);
        }

        // Registers this not-yet-registered tree in the scene (or leaves it an asset) and runs Awake/OnEnable.
        internal void EnterScene(bool scene)
        {
            if (!scene || inScene) return;
            Register(this);
            if (activeInHierarchy) Engine.Activate(this);
        }

        private static void Register(GameObject go)
        {
            go.inScene = true;
            Engine.sceneObjects.Add(go);
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
            }
            foreach (Transform child in go.transform.children) Register(child.gameObject);
        }

        // A child made on demand for a placeholder (Transform.Find) or a placeholder field.
        internal GameObject CreateChild(string childName)
        {
            GameObject go = new GameObject(childName, false);
            go.isPlaceholder = isPlaceholder;
            transform.AttachChild(go.transform);
            go.EnterScene(inScene);
            return go;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return transform;
            if (t.IsAbstract || !typeof(Component).IsAssignableFrom(t))
            {
                Debug.LogError("AddComponent: " + t + " is not a concrete component type");
                return null;
            }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!rc.m_Type0.IsAbstract && Find(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            }
            Component c = (Component)Activator.CreateInstance(t, true);
            c.m_GameObject = this;
            components.Add(c);
            if (inScene && c is MonoBehaviour mb)
            {
                Engine.behaviours.Add(mb);
                if (activeInHierarchy) Engine.Awaken(mb);
            }
            return c;
        }

        internal Component Find(Type t)
        {
            foreach (Component c in components)
            {
                if (t.IsInstanceOfType(c) && !c.destroyed) return c;
            }
            return null;
        }

        // A placeholder makes a component it lacks, except a layout group: the lists read a missing one as "none".
        public Component GetComponent(Type type)
        {
            Component c = Find(type);
            if (c == null && isPlaceholder && !type.IsAbstract && !type.IsInterface && typeof(Component).IsAssignableFrom(type)
                && !typeof(UI.LayoutGroup).IsAssignableFrom(type))
            {
                c = AddComponent(type);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            object c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)c;
        }

        public T[] GetComponents<T>() { return Cast<T>(Collect(typeof(T), false, false, false)); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return First<T>(Collect(typeof(T), true, false, includeInactive)); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Cast<T>(Collect(typeof(T), true, false, includeInactive)); }

        public T GetComponentInParent<T>(bool includeInactive = false) { return First<T>(Collect(typeof(T), false, true, includeInactive)); }

        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return Cast<T>(Collect(typeof(T), false, true, includeInactive)); }

        private List<Component> Collect(Type type, bool children, bool parents, bool includeInactive)
        {
            var result = new List<Component>();
            if (!children && !parents)
            {
                foreach (Component c in components)
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed) result.Add(c);
                }
            }
            else if (children)
            {
                CollectChildren(this, type, includeInactive, result);
            }
            else
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    if (includeInactive || t.gameObject.activeInHierarchy) result.AddRange(t.gameObject.Collect(type, false, false, false));
                }
            }
            return result;
        }

        private static void CollectChildren(GameObject go, Type type, bool includeInactive, List<Component> result)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            result.AddRange(go.Collect(type, false, false, false));
            foreach (Transform child in go.transform.children.ToArray()) CollectChildren(child.gameObject, type, includeInactive, result);
        }

        private static T First<T>(List<Component> list) { return list.Count > 0 ? (T)(object)list[0] : default(T); }

        private static T[] Cast<T>(List<Component> list)
        {
            T[] a = new T[list.Count];
            for (int i = 0; i < a.Length; i++) a[i] = (T)(object)list[i];
            return a;
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver && activeInHierarchy)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        private bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Engine.FindMessage(c.GetType(), methodName, value);
                if (m == null) continue;
                any = true;
                Engine.Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            return any;
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                bool fromRoot = name.StartsWith("/");
                string[] parts = name.Trim('/').Split('/');
                foreach (GameObject go in Engine.sceneObjects.ToArray())
                {
                    if (go.destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
                    Transform t = go.transform;
                    int i = parts.Length - 1;
                    while (i > 0 && t.m_Parent != null && t.m_Parent.name == parts[i - 1])
                    {
                        t = t.m_Parent;
                        i--;
                    }
                    if (i == 0 && (!fromRoot || t.m_Parent == null)) return go;
                }
                return null;
            }
            foreach (GameObject go in Engine.sceneObjects)
            {
                if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.sceneObjects)
            {
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.sceneObjects.FindAll(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }
}
