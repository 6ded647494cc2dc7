// Stand-in of the Unity engine (headless): the frame loop and the MonoBehaviour lifecycle. Engine is the
// stand-in's own API for the host and tests (not Unity's); Time follows the frames it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, where time grows by the measured length of each frame, game time here moves
    /// only in RunFrame, by a fixed step per frame, so it does not depend on how long a frame
    /// really takes.
    /// </summary>
    public static class Time
    {
        internal static double m_Time;
        public static float time { get { return (float)m_Time; } }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// Reads a stopwatch that Engine.Reset restarts, so it drops back to zero on each reboot,
        /// whereas Unity's counts from the player's start.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.clock.Elapsed.TotalSeconds; } }
    }

    public static class Engine
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        // True once Application.Quit was called.
        public static bool IsQuitting { get; internal set; }

        // Frames sleep to 1/Application.targetFrameRate of real time; false runs them back to back.
        public static bool Paced { get; set; } = true;

        // The live root objects of the scene, DontDestroyOnLoad ones included, in creation order.
        public static List<GameObject> RootObjects
        {
            get { return sceneObjects.FindAll(go => !go.destroyed && go.transform.m_Parent == null); }
        }

        public static void RunFrame()
        {
            long frameStart = clock.ElapsedTicks;
            int fps = Application.targetFrameRate;
            // Unity measures deltaTime. Here it is 1/targetFrameRate, or 1/60 when the rate is
            // zero or negative (in Unity, -1 means uncapped). A rate of 30 gives about 0.0333 s a
            // frame.
            Time.deltaTime = 1f / (fps > 0 ? fps : 60);
            Time.m_Time += Time.deltaTime;
            Time.frameCount++;

            for (int guard = 0; pendingStart.Count > 0 && guard < 100; guard++)
            {
                MonoBehaviour[] starting = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (MonoBehaviour mb in starting)
                {
                    mb.startQueued = false;
                    if (mb.destroyed || mb.started || !mb.enableCalled) continue;
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
                }
            }
            CallAll("Update");
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (!entry.owner.destroyed && Time.m_Time < entry.time) continue;
                invokes.Remove(entry);
                if (entry.owner.destroyed) continue;
                MethodInfo m = FindMessage(entry.owner.GetType(), entry.method, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
                else Invoke(entry.owner, m, null);
            }
            ResumeCoroutines(false);
            CallAll("LateUpdate");
            ResumeCoroutines(true);

            for (int i = timedDestroys.Count - 1; i >= 0; i--)
            {
                if (timedDestroys[i].Value <= Time.m_Time)
                {
                    destroyQueue.Add(timedDestroys[i].Key);
                    timedDestroys.RemoveAt(i);
                }
            }
            while (destroyQueue.Count > 0)
            {
                Object[] dying = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in dying) DestroyNow(o);
            }
            SceneManagement.SceneManager.ProcessPendingLoad();
            sceneObjects.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(mb => mb.destroyed);
            coroutines.RemoveAll(c => c.done);

            // Sleeping only pads real time, because game time has already moved by the fixed step.
            // With Paced false, frames run as fast as they can, yet Time.time advances exactly as
            // before.
            if (Paced && fps > 0)
            {
                double left = 1.0 / fps - (clock.ElapsedTicks - frameStart) / (double)Stopwatch.Frequency;
                if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
            }
        }

        // Runs frames until that much game time has passed.
        public static void RunFor(float seconds)
        {
            double end = Time.m_Time + seconds;
            while (!IsQuitting && Time.m_Time < end - 1e-6) RunFrame();
        }

        // Destroys every object (DontDestroyOnLoad ones too) and clears scene, time, prefab cache
        // and the quit flag, so that the game can be booted afresh in the same process.
        public static void Reset()
        {
            foreach (GameObject go in RootObjects) DestroyNow(go);
            sceneObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingStart.Clear();
            destroyQueue.Clear();
            timedDestroys.Clear();
            SceneManagement.SceneManager.Reset();
            Resources.ClearCache();
            PlayerPrefs.Unload();
            Time.m_Time = 0;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Application.targetFrameRate = 60;
            IsQuitting = false;
            clock.Restart();
        }

        internal static void Quit()
        {
            if (IsQuitting) return;
            IsQuitting = true;
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed) Call(mb, "OnApplicationQuit");
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.destroyed && mb.started && mb.enableCalled) Call(mb, message);
            }
        }

        // ---- lifecycle ----

        internal static void Awaken(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (!mb.destroyed && mb.m_Enabled && !mb.enableCalled && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (c is MonoBehaviour mb && !mb.destroyed) Awaken(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf && go.activeInHierarchy) Activate(child.gameObject);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb)) continue;
                if (mb.enableCalled) Disable(mb);
                StopAllCoroutines(mb);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.gameObject.inScene || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled && !mb.enableCalled) Enable(mb);
            else if (!mb.m_Enabled && mb.enableCalled) Disable(mb);
        }

        private static void Enable(MonoBehaviour mb)
        {
            mb.enableCalled = true;
            Call(mb, "OnEnable");
            if (!mb.started && !mb.startQueued)
            {
                mb.startQueued = true;
                pendingStart.Add(mb);
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            mb.enableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (t > 0f) timedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.m_Time + t));
            else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                var all = new List<GameObject>();
                Subtree(go, all);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.enableCalled) Disable(mb);
                    }
                }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                    }
                }
                Transform p = go.transform.m_Parent;
                if (p != null) p.children.Remove(go.transform);
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                        if (c is MonoBehaviour mb) StopAllCoroutines(mb);
                    }
                }
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
            }
            else if (o is Component comp)
            {
                if (comp is MonoBehaviour mb)
                {
                    if (mb.enableCalled) Disable(mb);
                    if (mb.awoken) Call(mb, "OnDestroy");
                    StopAllCoroutines(mb);
                }
                comp.gameObject?.components.Remove(comp);
                comp.destroyed = true;
            }
            else
            {
                o.destroyed = true;
            }
        }

        private static void Subtree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Subtree(child.gameObject, all);
        }

        // ---- reflection calls ----

        internal static object Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMessage(mb.GetType(), message, null);
            return m == null ? null : Invoke(mb, m, null);
        }

        // Finds an instance method by name taking no parameter or one that accepts value (most derived first).
        internal static MethodInfo FindMessage(Type type, string name, object value)
        {
            var key = (type, value == null ? name : name + "\n" + value.GetType().FullName);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))))
                    {
                        found = m;
                        if (ps.Length == (value == null ? 0 : 1)) break;
                    }
                }
            }
            methodCache[key] = found;
            return found;
        }

        // Calls a game callback; an exception is logged (as Unity does) and the loop goes on.
        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // ---- coroutines and Invoke ----

        internal sealed class InvokeEntry
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double time;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.m_Time + time });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.inScene || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            c.done = true;
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == owner) c.done = true;
            }
        }

        private static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed)
                {
                    c.done = true;
                    continue;
                }
                bool ready;
                switch (c.wait)
                {
                    case WaitForEndOfFrame _: ready = endOfFrame; break;
                    case WaitForSeconds w: ready = !endOfFrame && Time.m_Time >= c.resumeAt; break;
                    case Coroutine other: ready = !endOfFrame && other.done; break;
                    default: ready = !endOfFrame && Time.frameCount > c.yieldFrame; break;
                }
                if (ready) Step(c);
            }
        }

        private static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0)
                {
                    c.done = true;
                    foreach (Coroutine waiting in coroutines.ToArray())
                    {
                        if (waiting.wait == c && !waiting.done) Step(waiting);
                    }
                    return;
                }
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done = true;
                    return;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object y = top.Current;
                c.wait = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.m_Time + w.seconds;
                else if (y is Coroutine other && other.done) continue;
                else if (y is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                return;
            }
        }
    }
}
