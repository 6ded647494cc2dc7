/*
 * Converts values to and from JSON text, filling gaps left by Unity's JsonUtility. ToJson recurses
 * by hand through lists and dictionaries and writes strings, numbers, booleans, enums and null
 * itself, sending anything else to JsonUtility. The FromJson overloads handle only single values:
 * they reject list and dictionary types, parse string, float, int, bool and enum text directly,
 * and pass the rest to JsonUtility. MyDict, MyListDict and the two SerializationCustom classes
 * carry lists and dictionaries in forms JsonUtility can store.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;


namespace Common
{
    /// <summary>
    /// json 解析序列化模块
    /// </summary>
    public class JsonUtils
    {
        /// <summary>
        /// 对象序列化为Json
        /// </summary>
        public static string ToJson(object obj)
        {
            string json = string.Empty;
            /*
             * 这里遵循java风格，{array|module|params...}
             */
            if (obj is IList)
            {
                json += "[";
                IList list = obj as IList;
                foreach (object o in list)
                {
                    json += ToJson(o) + ",";
                }
                // A length above 1 means at least one element was written, so the last comma is
                // dropped. An empty list stays "[" and becomes "[]".
                if (json.Length > 1)
                {
                    json = json.Substring(0, json.Length - 1);
                }
                json += "]";

                return json;
            }
            if (obj is IDictionary)
            {
                json += "{";
                IDictionary dict = obj as IDictionary;
                foreach (object key in dict.Keys)
                {
                    object val = dict[key];
                    // Keys go through ToJson too, so a string key is quoted while an int key such
                    // as 3 is written bare as 3:.
                    json += ToJson(key) + ":" + ToJson(val) + ",";
                }
                if (json.Length > 1)
                {
                    json = json.Substring(0, json.Length - 1);
                }
                json += "}";

                return json;
            }

            /* number|boolean|string(java语言中枚举类型就是字符串) */
            if (obj is string)
            {
                // Backslashes are doubled before quotes are escaped; in the other order, the
                // backslash added for each quote would itself be doubled. Example: a"b becomes
                // "a\"b".
                return "\"" + ((string)obj).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            }
            if ((obj is float) || (obj is int) || (obj is long) || (obj is double) || (obj is bool))
            {
                // InvariantCulture keeps a dot as the decimal separator, so 1.5f is written 1.5
                // whatever the device locale.
                return (obj is bool) ? ((bool)obj ? "true" : "false") : Convert.ToString(obj, CultureInfo.InvariantCulture);
            }
            // This null test must come before the GetType call below, which would throw on null.
            if (obj == null)
            {
                return "null";
            }
            if (obj.GetType().IsEnum)
            {
                // Enums are written as their bare member name, which the enum branches of FromJson
                // read back with Enum.Parse.
                return obj.ToString();
            }

            /* java对象 */
            return JsonUtility.ToJson(obj, true);
        }

        /// <summary>
        /// 反序列化Json为对象
        /// </summary>
        public static T FromJson<T>(string json)
        {
            /*
             * unity提供的类不能反序列化集合类型
             * 
             * 这里遵循java风格，{array|module|params...}
             */
            Type type = typeof(T);

            /* 判断不支持类型 */
            if (typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type))
            {
                // Any type assignable to IList or IDictionary, including arrays and generic List
                // and Dictionary, is refused with a logged error and default(T).
                LogUtils.Error("FromJson unsupported type: " + type);
                return default(T);
            }
            /* 支持类型在此处理 因为unity的JsonUtility.FromJson不支持普通类型 */
            else
            {
                if (type == typeof(string))
                {
                    // Removes only the first and last characters, the quotes that ToJson adds.
                    // Text shorter than two characters makes Substring throw.
                    return (T)(object)json.Substring(1, json.Length - 2);
                }
                if (type == typeof(float))
                {
                    return (T)(object)float.Parse(json, CultureInfo.InvariantCulture);
                }
                if (type == typeof(int))
                {
                    // int.Parse uses the current culture, while the float branch uses
                    // InvariantCulture.
                    return (T)(object)int.Parse(json);
                }
                if (type == typeof(bool))
                {
                    return (T)(object)bool.Parse(json);
                }
                if (type.IsEnum)
                {
                    // Parses a member name as written by ToJson's enum branch. The cast to T works
                    // directly because Enum.Parse returns a boxed value of that enum.
                    return (T)Enum.Parse(type, json);
                }
            }

            // Other types, including long and double, which have no branch here, go to
            // JsonUtility.FromJson.
            return JsonUtility.FromJson<T>(json);
        }
        /// <summary>
        /// Non-generic twin of FromJson&lt;T&gt;, for when the type is only known at run time. It
        /// applies the same checks in the same order but returns null instead of default(T) for
        /// refused types.
        /// </summary>
        public static object FromJson(string json, Type type)
        {
            /*
            * unity提供的类不能反序列化集合类型
            * 
            * 这里遵循java风格，{array|module|params...}
            */

            /* 判断不支持类型 */
            if (typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type))
            {
                LogUtils.Error("FromJson unsupported type: " + type);
                return null;
            }
            /* 支持类型在此处理 因为unity的JsonUtility.FromJson不支持普通类型 */
            else
            {
                if (type == typeof(string))
                {
                    return json.Substring(1, json.Length - 2);
                }
                if (type == typeof(float))
                {
                    return float.Parse(json, CultureInfo.InvariantCulture);
                }
                if (type == typeof(int))
                {
                    return int.Parse(json);
                }
                if (type == typeof(bool))
                {
                    return bool.Parse(json);
                }
                if (type.IsEnum)
                {
                    return Enum.Parse(type, json);
                }
            }
            return JsonUtility.FromJson(json, type);
        }
    }
    /// <summary>
    /// Dictionary数据结构中转类
    /// </summary>
    public class MyDict
    {
        /// <summary>
        /// 所有键
        /// </summary>
        public List<string> Keys = new List<string>();
        /// <summary>
        /// 所有值
        /// </summary>
        public List<string> Values = new List<string>();

        public MyDict() { }

        /// <summary>
        /// 构建数据结构中转类
        /// </summary>
        public MyDict(Dictionary<string, string> dict)
        {
            // Keys and Values are filled in the same pass, so index i in both lists refers to one
            // entry.
            foreach (var item in dict)
            {
                Keys.Add(item.Key);
                Values.Add(item.Value);
            }
        }

        /// <summary>
        /// 生成Dictionary
        /// </summary>
        public Dictionary<string, string> ToDict()
        {
            // Rebuilds the dictionary by index. Dictionary.Add throws on a repeated key, and
            // Values must be at least as long as Keys.
            Dictionary<string, string> dict = new Dictionary<string, string>(Keys.Count);
            for (int i = 0; i < Keys.Count; i++)
            {
                dict.Add(Keys[i], Values[i]);
            }
            return dict;
        }
    }
    /// <summary>
    /// List(Dictionary)数据结构中转类
    /// </summary>
    public class MyListDict
    {
        public List<MyDict> List = new List<MyDict>();

        public MyListDict() { }

        /// <summary>
        /// 构建数据结构中转类
        /// </summary>
        public MyListDict(List<Dictionary<string, string>> list)
        {
            foreach (var item in list)
            {
                // Each inner dictionary becomes its own MyDict, keeping list order.
                List.Add(new MyDict(item));
            }
        }

        /// <summary>
        /// 生成List(Dictionary)
        /// </summary>
        public List<Dictionary<string, string>> ToList()
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>(this.List.Count);
            foreach (var item in this.List)
            {
                list.Add(item.ToDict());
            }
            return list;
        }
    }

    /// <summary>
    /// 方便开发的序列化类
    /// 此类为静态List序列化类
    /// </summary>
    [Serializable]
    public class SerializationCustom<T>
    {
        /// <summary>
        /// Wrapping the list in a serialized field of an object lets JsonUtility store it, since
        /// JsonUtility works on objects with fields.
        /// </summary>
        [SerializeField]
        private List<T> target;

        /// <summary>
        /// 构造序列化类
        /// </summary>
        public SerializationCustom(List<T> target)
        {
            this.target = target;
        }

        /// <summary>
        /// 生成list
        /// </summary>
        public List<T> ToList()
        {
            // Returns the same list instance given to the constructor or filled by
            // deserialization, not a copy.
            return target;
        }
    }
    /// <summary>
    /// 方便开发的序列化类
    /// 此类为静态Dictionary序列化类
    /// </summary>
    [Serializable]
    public class SerializationCustom<TKey, TValue> : ISerializationCallbackReceiver
    {
        [SerializeField]
        private List<TKey> keys;
        [SerializeField]
        private List<TValue> values;

        /// <summary>
        /// Not marked for serialization. The keys and values lists carry the data, and this
        /// dictionary is rebuilt from them after loading.
        /// </summary>
        private Dictionary<TKey, TValue> target;

        /// <summary>
        /// 构造序列化类
        /// </summary>
        public SerializationCustom(Dictionary<TKey, TValue> target)
        {
            this.target = target;
        }

        /// <summary>
        /// 生成dictionary
        /// </summary>
        public Dictionary<TKey, TValue> ToDictionary()
        {
            return target;
        }

        public void OnBeforeSerialize()
        {
            // Keys and Values of one Dictionary enumerate in matching order, so the two lists stay
            // paired by index.
            keys = new List<TKey>(target.Keys);
            values = new List<TValue>(target.Values);
        }

        public void OnAfterDeserialize()
        {
            // Uses the shorter of the two lists, so entries beyond it are dropped; a repeated key
            // makes Add throw.
            var count = System.Math.Min(keys.Count, values.Count);
            target = new Dictionary<TKey, TValue>(count);
            for (var i = 0; i < count; ++i)
            {
                target.Add(keys[i], values[i]);
            }
        }
    }
}
