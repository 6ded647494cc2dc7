// Stand-in of the Unity engine (headless): Resources.Load of prefabs, placeholder prefabs and blank assets.
//
// Prefab file format (<AppContext.BaseDirectory>/Assets/Resources/<path>.prefab), plain UTF-8 text:
//   # a comment; blank lines are ignored
//   Root : ClientLogic.SomeGui{title=@Panel/Title, speed=3}, AudioSource{volume=0.5}
//     Panel
//       Title [inactive] : Text{text="Hello, world"}
// One object a line: its name (no ':'), then "[inactive]" if it starts inactive and "[placeholder]" if it is
// finished like a placeholder (an inspector field of its components that the file leaves empty gets the object
// of the field's name below it, not inside another such object, or else a new child; Transform.Find and
// GetComponent make missing parts), then optionally ':' and
// its components separated by commas. The first line is the root (named after the file, as in Unity); a line indented deeper (spaces) than
// an earlier one is a child of the nearest such line above it. A component is a type name (full or
// simple, looked up across loaded assemblies), optionally with {field=value, ...} setting fields or
// settable properties (public or not). A value is a "quoted string" (\" and \\ escapes), or bare text:
// a number, true/false, an enum name, null, or @path = another object of this prefab by its path from
// the root (@ alone is the root): a GameObject field gets the object, a Transform field its transform,
// another component field the object's component of that type. A list or array field takes [value, ...];
// field.inner sets a field of the object that a field holds (prefabSource.prefabName=...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Type[] blankTypes = { typeof(Sprite), typeof(AudioClip) };
        /// <summary>
        /// Only these four extensions are searched for text assets, while Unity also reads others
        /// such as .xml, .html and .yaml as a TextAsset.
        /// </summary>
        private static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv" };

        private static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Assets", "Resources"); } }

        internal static void ClearCache() { cache.Clear(); }

        public static T Load<T>(string path) where T : Object
        {
            Type type = typeof(T);
            string key = type.FullName + ":" + path;
            if (cache.TryGetValue(key, out Object found) && found) return (T)found;
            Object asset = LoadUncached(path, type);
            if (asset != null) cache[key] = asset;
            return (T)asset;
        }

        private static Object LoadUncached(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string file = Path.Combine(Root, path);
            if (type == typeof(TextAsset))
            {
                foreach (string ext in textExtensions)
                {
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
                }
                return null;
            }
            if (type == typeof(GameObject))
            {
                // A missing prefab file gives a built placeholder object rather than null, so
                // loading a GameObject here never fails, unlike Unity, which returns null when no
                // asset exists at the path.
                return File.Exists(file + ".prefab") ? PrefabFile.Load(file + ".prefab", name) : Placeholder.Build(name);
            }
            // Sprites and audio clips come back as blank assets for any path, whether or not a
            // file exists there, where Unity returns null for a missing asset and loads the real
            // content otherwise.
            if (Array.IndexOf(blankTypes, type) >= 0)
            {
                Object blank = (Object)Activator.CreateInstance(type);
                blank.name = name;
                return blank;
            }
            // Any other requested type gives null, including a base type such as Object, which
            // Unity would match against whatever asset sits at the path.
            return null;
        }

        // Types by full and simple name across the loaded assemblies, and the placeholder classes found by their
        // GuiName, both dropped when assemblies are added.
        private static Dictionary<string, Type> typesByName;
        internal static readonly Dictionary<string, Type> behavioursByGuiName = new Dictionary<string, Type>();
        private static int assemblyCount;

        internal static IEnumerable<Type> AllTypes()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type t in types) yield return t;
            }
        }

        internal static Type FindComponentType(string name)
        {
            int count = AppDomain.CurrentDomain.GetAssemblies().Length;
            if (typesByName == null || count != assemblyCount)
            {
                assemblyCount = count;
                typesByName = new Dictionary<string, Type>();
                behavioursByGuiName.Clear();
                foreach (Type t in AllTypes())
                {
                    if (t.IsAbstract || t.ContainsGenericParameters || !typeof(Component).IsAssignableFrom(t)) continue;
                    if (!typesByName.ContainsKey(t.FullName)) typesByName[t.FullName] = t;
                    if (!typesByName.ContainsKey(t.Name)) typesByName[t.Name] = t;
                }
            }
            return typesByName.TryGetValue(name, out Type found) ? found : null;
        }
    }

    // A placeholder prefab: an object carrying the MonoBehaviour named like it (or whose static GuiName is
    // that name), whose empty inspector fields get child objects carrying the component they ask for.
    internal static class Placeholder
    {
        private const int MaxDepth = 6;

        internal static GameObject Build(string name)
        {
            GameObject go = new GameObject(name, false);
            go.isPlaceholder = true;
            Type t = FindBehaviour(name);
            if (t != null)
            {
                Component c = go.AddComponent(t);
                Fill(c, 0, new List<Type> { t });
            }
            return go;
        }

        private static Type FindBehaviour(string name)
        {
            Type t = Resources.FindComponentType(name);
            if (t != null && typeof(MonoBehaviour).IsAssignableFrom(t)) return t;
            if (Resources.behavioursByGuiName.TryGetValue(name, out t)) return t;
            foreach (Type c in Resources.AllTypes())
            {
                if (c.IsAbstract || c.ContainsGenericParameters || !typeof(MonoBehaviour).IsAssignableFrom(c)) continue;
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly;
                FieldInfo f = c.GetField("GuiName", flags);
                PropertyInfo p = f == null ? c.GetProperty("GuiName", flags) : null;
                object value = f != null ? f.GetValue(null) : p?.GetValue(null);
                if (value as string == name)
                {
                    t = c;
                    break;
                }
            }
            Resources.behavioursByGuiName[name] = t;
            return t;
        }

        // As Unity's serializer leaves no serialized list or array null, an unset one is empty.
        internal static void EmptyLists(Component c)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) != null || !Serialization.IsSerializedField(f) || Serialization.ElementType(f.FieldType) == f.FieldType) continue;
                    f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
                }
            }
        }

        internal static void Fill(Component c, int depth, List<Type> chain)
        {
            EmptyLists(c);
            if (depth >= MaxDepth) return;
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || Serialization.NotSerialized(f) || f.IsDefined(typeof(HideInInspector), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    Type ft = f.FieldType;
                    if (ft != typeof(GameObject) && (!typeof(Component).IsAssignableFrom(ft) || ft.IsAbstract)) continue;
                    if ((f.GetValue(c) as Object) || chain.Exists(a => ft.IsAssignableFrom(a))) continue;
                    GameObject child = Named(c.transform, f.Name) ?? c.gameObject.CreateChild(f.Name);
                    if (ft == typeof(GameObject))
                    {
                        f.SetValue(c, child);
                    }
                    else if (typeof(Transform).IsAssignableFrom(ft))
                    {
                        f.SetValue(c, child.transform);
                    }
                    else
                    {
                        Component added = child.GetComponent(ft) ?? child.AddComponent(ft);
                        f.SetValue(c, added);
                        chain.Add(ft);
                        Fill(added, depth + 1, chain);
                        chain.RemoveAt(chain.Count - 1);
                    }
                }
            }
        }

        private static GameObject Named(Transform t, string name)
        {
            foreach (Transform child in t.children)
            {
                GameObject found = child.name == name ? child.gameObject : child.gameObject.isPlaceholder ? null : Named(child, name);
                if (found != null) return found;
            }
            return null;
        }
    }

    internal static class PrefabFile
    {
        internal static GameObject Load(string file, string assetName)
        {
            var stack = new List<KeyValuePair<int, GameObject>>();
            var pending = new List<Tuple<Component, string, string, int>>();
            GameObject root = null;
            string[] lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Replace("\t", "    ");
                string body = line.Trim();
                if (body.Length == 0 || body.StartsWith("#")) continue;
                int indent = line.Length - line.TrimStart().Length;
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                if (root != null && stack.Count == 0) throw Error(file, n, "a second root object");

                int colon = body.IndexOf(':');
                string head = (colon < 0 ? body : body.Substring(0, colon)).Trim();
                bool placeholder = head.EndsWith("[placeholder]");
                if (placeholder) head = head.Substring(0, head.Length - "[placeholder]".Length).Trim();
                bool inactive = head.EndsWith("[inactive]");
                if (inactive) head = head.Substring(0, head.Length - "[inactive]".Length).Trim();
                GameObject go = new GameObject(root == null ? assetName : head, false);
                go.m_ActiveSelf = !inactive;
                go.isPlaceholder = placeholder;
                if (root == null) root = go;
                else stack[stack.Count - 1].Value.transform.AttachChild(go.transform);
                stack.Add(new KeyValuePair<int, GameObject>(indent, go));

                if (colon < 0) continue;
                foreach (string spec in SplitTop(body.Substring(colon + 1), ','))
                {
                    int brace = spec.IndexOf('{');
                    string typeName = (brace < 0 ? spec : spec.Substring(0, brace)).Trim();
                    if (typeName.Length == 0) continue;
                    Type type = Resources.FindComponentType(typeName) ?? throw Error(file, n, "unknown component type " + typeName);
                    Component c = go.GetComponent(type) ?? go.AddComponent(type);
                    if (brace < 0) continue;
                    string fields = spec.Substring(brace + 1).TrimEnd().TrimEnd('}');
                    foreach (string assignment in SplitTop(fields, ','))
                    {
                        int eq = assignment.IndexOf('=');
                        if (eq < 0) throw Error(file, n, "expected field=value in " + assignment);
                        pending.Add(Tuple.Create(c, assignment.Substring(0, eq).Trim(), assignment.Substring(eq + 1).Trim(), n));
                    }
                }
            }
            if (root == null) throw Error(file, 0, "no object");
            foreach (var p in pending) Assign(root, p.Item1, p.Item2, p.Item3, file, p.Item4);
            foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
            {
                Placeholder.EmptyLists(mb);
                if (mb.gameObject.isPlaceholder) Placeholder.Fill(mb, 0, new List<Type> { mb.GetType() });
            }
            return root;
        }

        private static Exception Error(string file, int line, string what)
        {
            return new FormatException(file + ":" + (line + 1) + ": " + what);
        }

        private static IEnumerable<string> SplitTop(string s, char sep)
        {
            var sb = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (quoted && ch == '\\' && i + 1 < s.Length)
                {
                    sb.Append(ch).Append(s[++i]);
                    continue;
                }
                if (ch == '"') quoted = !quoted;
                else if (!quoted && (ch == '{' || ch == '[')) depth++;
                else if (!quoted && (ch == '}' || ch == ']')) depth--;
                else if (!quoted && depth == 0 && ch == sep)
                {
                    yield return sb.ToString();
                    sb.Clear();
                    continue;
                }
                sb.Append(ch);
            }
            if (sb.ToString().Trim().Length > 0) yield return sb.ToString();
        }

        private static void Assign(GameObject root, object c, string member, string text, string file, int line)
        {
            int dot = member.IndexOf('.');
            if (dot > 0)
            {
                FieldInfo holder = c.GetType().GetField(member.Substring(0, dot), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                object inner = holder?.GetValue(c) ?? throw Error(file, line, c.GetType().Name + " has no object in " + member.Substring(0, dot));
                Assign(root, inner, member.Substring(dot + 1), text, file, line);
                return;
            }
            FieldInfo f = null;
            PropertyInfo p = null;
            for (Type t = c.GetType(); t != null && f == null && p == null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                f = t.GetField(member, flags);
                p = f == null ? t.GetProperty(member, flags) : null;
                if (p != null && !p.CanWrite) p = null;
            }
            if (f == null && p == null) throw Error(file, line, c.GetType().Name + " has no field " + member);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object value = Convert(root, type, text);
            if (f != null) f.SetValue(c, value);
            else p.SetValue(c, value);
        }

        private static object Convert(GameObject root, Type type, string text)
        {
            if (text.StartsWith("\"")) return text.Substring(1, text.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\");
            if (text == "null") return null;
            if (text.StartsWith("["))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = SplitTop(text.Substring(1, text.Length - 2), ',').Select(v => Convert(root, element, v.Trim())).ToList();
                System.Collections.IList list = type.IsArray ? Array.CreateInstance(element, items.Count) : (System.Collections.IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray) list[i] = items[i];
                    else list.Add(items[i]);
                }
                return list;
            }
            if (text.StartsWith("@"))
            {
                string path = text.Substring(1).Trim('/');
                Transform target = path.Length == 0 ? root.transform : FindPath(root.transform, path);
                if (target == null) throw new FormatException("no object " + text + " in prefab " + root.name);
                if (type == typeof(GameObject)) return target.gameObject;
                return target.gameObject.GetComponent(type);
            }
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(string)) return text;
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static Transform FindPath(Transform t, string path)
        {
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }
}
