/*
 * Keeps a string-keyed map of loosely typed values and hands each one out as the type the caller
 * asks for, converting boxed numbers, strings, lists and nested JSON when it is read. All reads go
 * through the virtual Get and all writes through the virtual Set, so the interface members,
 * indexers and typed accessors all end up in the one private dictionary. The converting getters
 * pass their converted result to the ChangeValueType hook, which does nothing here but lets a
 * subclass store the converted form back. Whole-object JSON loading and saving go through
 * JsonUtils, and RestoreProperties builds a Dbase from line-based key/value text with backslash
 * escapes.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using System.IO;

namespace Common
{
    public class Dbase : IDictionary<string, object>, IDictionary
    {
        /// <summary>
        /// The only backing store. Every constructor replaces the null with a fresh dictionary, and
        /// ImportJson and ImportDbase swap in another instance wholesale.
        /// </summary>
        Dictionary<string, object> data=null;

        public Dbase()
        {
            data = new Dictionary<string, object>();
        }
        public Dbase(int capacity)
        {
            data = new Dictionary<string, object>(capacity);
        }
        /// <summary>
        /// Each string is stored as its JsonUtils.ToJson serialisation rather than as the raw
        /// string, so GetString on such a key returns the serialised text.
        /// </summary>
        public Dbase(Dictionary<string,string>hashset):this(hashset.Count)
        {
            foreach (var p in hashset)
            {
                this.Set(p.Key, JsonUtils.ToJson(p.Value));
            }
        }
        public Dbase(Dictionary<string, object> hashset) : this(hashset.Count)
        {
            foreach (var p in hashset)
            {
                this.Set(p.Key, p.Value);
            }
        }
        /// <summary>
        /// Arguments are read as key, value pairs. For example ("hp", 10, 3, "x", "mp") stores
        /// hp=10, skips the pair 3/"x" because its key is not a string, and drops the unpaired
        /// trailing "mp" because the loop stops at Length - 1.
        /// </summary>
        public Dbase(params object[]paras):this(paras.Length/2)
        {
            for (int i = 0; i < paras.Length - 1; i += 2)
            {
                if (!(paras[i] is string))
                    continue;
                string key = (string)paras[i];
                Set(key, paras[i + 1]);
            }
        }





        public static Dbase RestoreJson(string json)
        {
            var ret = JsonUtils.FromJson<Dbase>(json);
            return ret;
        }

        public static string SaveJson(Dbase db)
        {
            return JsonUtils.ToJson(db);
        }

        /// <summary>
        /// Deep copy by a JSON round trip, so the copy shares no references with db; a null db
        /// gives null instead of being serialised.
        /// </summary>
        public static Dbase Duplicate(Dbase db)
        {
            if (db == null)
                return null;
            return RestoreJson(SaveJson(db));
        }

        public void ImportJson(string json)
        {
            // Replaces the whole store, so keys that are absent from json are gone afterwards. If
            // parsing throws, the assignment never runs and the old data stays.
            data = RestoreJson(json).data;
        }

        public void ImportDbase(Dbase db)
        {
            // Shares db's dictionary instance instead of copying it, so later Set or Remove calls
            // on either object show up in both.
            data = db.data;
        }
        /// <summary>
        /// Set overwrites keys that are already present, so db's values win on a clash; the method
        /// returns this so calls can be chained.
        /// </summary>
        public Dbase AbsorbDbase(Dbase db)
        {
            foreach (var p in db)
            {
                this.Set(p.Key, p.Value);
            }
            return this;
        }



        public void RemoveKeyIfNotInList(string[] arr)
        {
            // Iterates a snapshot of the keys because removing from the dictionary while
            // enumerating its live key collection would throw InvalidOperationException; each
            // Contains is a linear scan of arr.
            foreach (string k in Keys.ToArray())
            {
                if (arr.Contains(k))
                    continue;
                Remove(k);
            }
        }


        public static Dictionary<string, string> ConvertToStringMap(Dbase db)
        {
            var ret = new Dictionary<string, string>();
            // Add cannot meet a duplicate here because the keys come from one dictionary; each
            // value becomes its JsonUtils.ToJson text.
            foreach (var pair in db)
            {
                string strval = JsonUtils.ToJson(pair.Value);
                ret.Add(pair.Key, strval);
            }
            return ret;
        }

        /// <summary>
        /// Hands out the internal dictionary itself, so changes made through the result change this
        /// Dbase.
        /// </summary>
        public static implicit operator Dictionary<string, object>(Dbase db)
        {
            return db.data;
        }


        #region IDictionary<string,object> members

        bool IDictionary.IsFixedSize
        {
            get
            {
                return ((IDictionary)data).IsFixedSize;
            }
        }

        bool IDictionary.IsReadOnly
        {
            get
            {
                return ((IDictionary)data).IsReadOnly;
            }
        }

        ICollection IDictionary.Keys
        {
            get
            {
                return ((IDictionary)data).Keys;
            }
        }

        ICollection IDictionary.Values
        {
            get
            {
                return ((IDictionary)data).Values;
            }
        }

        /// <summary>
        /// Unlike the public string indexer, which returns null for a missing key, this non-generic
        /// indexer throws KeyNotFoundException; a key that is not a string throws
        /// InvalidCastException at the cast.
        /// </summary>
        object IDictionary.this[object key]
        {
            get
            {
                if (!ContainsKey((string)key))
                {
                    throw new KeyNotFoundException();
                }

                return Get((string)key);

            }

            set
            {
                Set((string)key, value);
            }
        }

        void IDictionary.Add(object key, object value)
        {
            Add((string)key, value);                            
        }

        void IDictionary.Clear()
        {           
            Clear();
        }

        bool IDictionary.Contains(object key)
        {
            return ContainsKey((string)key);
        }

        void IDictionary.Remove(object key)
        {
            Remove((string)key);
        }

        bool IDictionaryTryGetValue(string key, out object value)
        {
            return TryGetValue(key, out value);
        }

        #endregion

        #region ICollection<KeyValuePair <string,object>> members

        public int Count
        {
            get
            {
                return ((ICollection)data).Count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return ((ICollection)data).IsSynchronized;
            }
        }
        
        object ICollection.SyncRoot
        {
            get
            {
                return ((ICollection)data).SyncRoot;
            }
        }
        
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)data).CopyTo(array, index);
        }

        System.Collections.Generic.ICollection<string> IDictionary<string, object>.Keys
        {
            get
            {
                return ((IDictionary<string, object>)data).Keys;
            }
        }

        System.Collections.Generic.ICollection<object> IDictionary<string, object>.Values
        {
            get
            {
                return ((IDictionary<string, object>)data).Values; 
            }
        }

        /// <summary>
        /// Reaches data.Keys through the explicit interface member, so it is a live view that
        /// changes with later Set and Remove calls; copy it before removing entries in a loop.
        /// </summary>
        public System.Collections.Generic.ICollection<string> Keys
        {
            get
            {
                return ((IDictionary<string, object>)this).Keys;
            }
        }

        public System.Collections.Generic.ICollection<object> Values
        {
            get
            {
                return ((IDictionary<string, object>)this).Values;
            }
        }

        /// <summary>
        /// The getter reads data directly instead of calling the virtual Get, so a subclass
        /// override of Get does not change what the indexer returns, while the setter does go
        /// through the virtual Set.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object ret;
                bool b = data.TryGetValue(key, out ret);
                if (!b)
                    return null;
                return ret;
            }

            set
            {
                Set(key, value);
            }
        }

        void IDictionary<string, object>.Add(string key, object value)
        {
            Add(key, value);
        }

        bool IDictionary<string, object>.ContainsKey(string key)
        {
            return ContainsKey(key);
        }

        bool IDictionary<string, object>.Remove(string key)
        {
            return Remove(key);
        }

        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            return TryGetValue(key, out value);
        }

        int ICollection<KeyValuePair<string, object>>.Count
        {
            get
            {
                return ((ICollection<KeyValuePair<string, object>>)data).Count;
            }
        }

        bool ICollection<KeyValuePair<string, object>>.IsReadOnly
        {
            get
            {
                return ((ICollection<KeyValuePair<string, object>>)data).IsReadOnly;
            }
        }

        void ICollection<KeyValuePair<string, object>>.Add(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            Add(item);
        }

        void ICollection<KeyValuePair<string, object>>.Clear()
        {
            Clear();
        }

        bool ICollection<KeyValuePair<string, object>>.Contains(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            return Contains(item);
        }

        void ICollection<KeyValuePair<string, object>>.CopyTo(System.Collections.Generic.KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<string, object>>)data).CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<string, object>>.Remove(System.Collections.Generic.KeyValuePair<string, object> item)
        {
            return Remove(item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,object>>
        /// <summary>
        /// Enumerators come straight from the backing dictionary, so changing the Dbase during a
        /// foreach throws InvalidOperationException on the next step.
        /// </summary>
        IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<string, object>>)data).GetEnumerator();
        }

        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return ((IDictionary)data).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)data).GetEnumerator();
        }
        #endregion

        //for inspector
        public override string ToString()
        {
            return JsonUtils.ToJson(this);
        }

        public string ToPrettyString()
        {
            return string.Empty;
        }
        

        public Dictionary<string,string> ToStringDict()
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();
            foreach(var d in data)
            {
                string strval= JsonUtils.ToJson(d.Value);
                ret.Add(d.Key, strval);
            }
            return ret;
        }



        #region basic members
        /// <summary>
        /// A missing key and a key stored with a null value both give null. Every typed getter
        /// below goes through this method, so an override changes all of them.
        /// </summary>
        public virtual object Get(string key)
        {
            object ret = null;
            data.TryGetValue(key, out ret);
            return ret;
        }

        /// <summary>
        /// Reads the dictionary directly and is not virtual, so it bypasses any subclass override
        /// of Get.
        /// </summary>
        public object GetRaw(string key)
        {
            object ret = null;
            data.TryGetValue(key, out ret);
            return ret;
        }

        /// <summary>
        /// The one write path: the indexer setter, Add and the typed setters all end here, and an
        /// existing key is overwritten.
        /// </summary>
        public virtual void Set(string key, object value)
        {
            data[key] = value;
        }

        /// <summary>
        /// Called by the converting getters with the value they produced. It is empty here, so by
        /// default the stored value keeps its original form and is converted again on every read.
        /// </summary>
        protected virtual void ChangeValueType(string idx, object value)
        {
        }
        public void Add(KeyValuePair<string, object> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Routes to Set, so a duplicate key overwrites the old value instead of throwing as
        /// Dictionary.Add does.
        /// </summary>
        public void Add(string key, object value)
        {
            Set(key, value);
        }

        public void Clear()
        {
            data.Clear();
        }

        /// <summary>
        /// Matches on the key alone and ignores item.Value, so a pair with the right key and a
        /// different value still counts as contained.
        /// </summary>
        public bool Contains(KeyValuePair<string, object> item)
        {
            return ContainsKey(item.Key);
        }

        public bool ContainsKey(string key)
        {
            return data.ContainsKey(key);
        }

        /// <summary>
        /// Removes by key alone, whatever value the pair carries.
        /// </summary>
        public bool Remove(KeyValuePair<string, object> item)
        {
            return Remove(item.Key);
        }

        public virtual bool Remove(string key)
        {
            return data.Remove(key);
        }

        public bool TryGetValue(string key, out object value)
        {
            return data.TryGetValue(key, out value);
        }


        #endregion

        #region  Get    
        /// <summary>
        /// Plain unboxing, so only a boxed ushort works; a stored int or long throws
        /// InvalidCastException.
        /// </summary>
        public ushort GetUshort(string idx)
        {
            object o = Get(idx);
            return o == null ? (ushort)0 : (ushort)o;
        }
        /// <summary>
        /// Convert.ToInt32 accepts numbers and numeric strings and rounds fractions to even: 2.5
        /// gives 2 and 3.5 gives 4.
        /// </summary>
        public int GetInt(string idx)
        {
            object o = Get(idx);
            return o == null ? 0 : Convert.ToInt32(o);
        }
        public uint GetUint(string idx)
        {
            object o = Get(idx);
            return o == null ? (uint)0 : Convert.ToUInt32(o);
        }
        public long GetLong(string idx)
        {
            object o = Get(idx);
            return o == null ? (long)0 : Convert.ToInt64(o);
        }
        /// <summary>
        /// Stored ints and doubles are unboxed directly, which is cheaper than Convert. Strings go
        /// through float.Parse, which uses the current culture's decimal separator. Any other type
        /// falls back to Convert.ToSingle, and none of these results is passed to ChangeValueType.
        /// </summary>
        public float GetFloat(string idx)
        {
            object o = Get(idx);
            if (o == null)
                return 0;

            if (o.GetType() == typeof(int))
            {
                return (int)o;
            }
            if (o.GetType() == typeof(double))
            {
                return (float)(double)o;
            }
            if (o.GetType() == typeof(string))
            {
                return float.Parse((string)o);
            }

            return Convert.ToSingle(o);
        }
        /// <summary>
        /// Same pattern as GetFloat: an int is widened exactly, a string goes to decimal.Parse, and
        /// everything else goes to Convert.ToDecimal.
        /// </summary>
        public decimal GetDecimal(string idx)
        {
            object o = Get(idx);
            if (o == null)
                return new decimal(0);

            if (o.GetType() == typeof(int))
            {
                return (decimal)(int)o;
            }
            if (o.GetType() == typeof(string))
            {
                return decimal.Parse((string)o);
            }

            return Convert.ToDecimal(o);
        }
        /// <summary>
        /// Plain unboxing, so the stored value must be a boxed double; an int or float throws
        /// InvalidCastException.
        /// </summary>
        public double GetDouble(string idx)
        {
            object o = Get(idx);
            return o == null ? 0 : (double)o;
        }
        public char GetChar(string idx)
        {
            object o = Get(idx);
            return o == null ? '\0' : (char)o;
        }
        /// <summary>
        /// Convert.ToBoolean turns any non-zero number into true and accepts "true" or "false" in
        /// any letter case. Only a value that needed converting is handed to ChangeValueType.
        /// </summary>
        public bool GetBool(string idx)
        {
            object o = Get(idx);
            if (o == null)
                return false;
            if (o is bool)
            {
                return (bool)o;
            }
            bool v = Convert.ToBoolean(o);
            ChangeValueType(idx, v);
            return v;
        }
        /// <summary>
        /// The cast throws InvalidCastException if the stored value is not a string; a missing key
        /// gives null.
        /// </summary>
        public string GetString(string idx)
        {
            return (string)Get(idx);
        }
        /// <summary>
        /// A string value is parsed as JSON into a new Dbase on every call unless a ChangeValueType
        /// override stores the result. A value that is neither a string nor a Dbase gives null.
        /// </summary>
        public Dbase GetDbase(string idx)
        {
            object o = Get(idx);
            if (o == null)
                return null;
            if (o is string)
            {
                var db = Dbase.RestoreJson(o as string);
                ChangeValueType(idx, db);
                return db;
            }
            return o as Dbase;
        }


        /// <summary>
        /// 要注意存入json时必在根上
        /// </summary>
        public T[] GetArray<T>(string key)
        {
            // A stored T[] is returned as the same instance, so writing to its elements changes
            // the stored data. Any other value must implement IList, or the cast throws
            // InvalidCastException.
            object o = Get(key);
            if (o == null)
                return null;
            if (o is T[])
            {
                return (T[])o;
            }

            IList list = (IList)o;
            T[] ret = new T[list.Count];
            Type t1 = typeof(T);
            int i = 0;
            // Elements that are already T are copied as they are, and the rest go through
            // Convert.ChangeType; a list of doubles [1.0, 2.7] read as int gives [1, 3].
            foreach (var e in list)
            {
                if (e is T)
                    ret[i++] = (T)e;
                else
                    ret[i++] = (T)Convert.ChangeType(e, t1);
            }
            ChangeValueType(key, ret);
            return ret;
        }

        /// <summary>
        /// A stored List&lt;T&gt; is returned as the same instance. A string goes to
        /// JsonUtils.FromJson&lt;List&lt;T&gt;&gt;, which refuses collection types and gives null.
        /// Anything that is not a list gives null here, whereas GetArray throws.
        /// </summary>
        public List<T> GetList<T>(string key)
        {
            object o = Get(key);
            if (o == null)
                return null;
            if (o is List<T>)
            {
                return (List<T>)o;
            }
            if (o is string)
            {
                o = JsonUtils.FromJson<List<T>>((o as string));
            }
            IList list = o as IList;
            if (list == null)
                return null;
            List<T> ret = new List<T>(list.Count);
            Type t1 = typeof(T);        
            foreach (var e in list)
            {
                if(e is T)
                    ret.Add((T)e);
                else if(TypeD.IsEnumType(typeof(T)) && e is string) //枚举
                {
                    T v = (T)System.Enum.Parse(typeof(T), (string)e);
                    ret.Add(v);
                }
                else
                    ret.Add((T)Convert.ChangeType(e, t1));
            }
            // The converted list is passed to ChangeValueType, so a subclass that stores it makes
            // the next call take the List<T> shortcut.
            ChangeValueType(key, ret);
            return ret;
        }

        public object[] GetArray(string key)
        {
            return GetArray<object>(key);
        }

        public List<object> GetList(string key)
        {
            return GetList<object>(key);
        }

        public int[] GetIntArray(string idx)
        {
            return GetArray<int>(idx);
        }
        public float[] GetFloatArray(string idx)
        {
            return GetArray<float>(idx);
        }
        public double[] GetDoubleArray(string idx)
        {
            return GetArray<double>(idx);
        }
        public char[] GetCharArray(string idx)
        {
            return GetArray<char>(idx);
        }
        public bool[] GetBooleanArray(string idx)
        {
            return GetArray<bool>(idx);
        }
        public string[] GetStringArray(string idx)
        {
            return GetArray<string>(idx);
        }
        public Dbase[] GetDbaseArray(string idx)
        {
            return GetArray<Dbase>(idx);
        }
        

        public List<int> GetIntList(string idx)
        {
            return GetList<int>(idx);
        }
        public List<float> GetFloatList(string idx)
        {
            return GetList<float>(idx);
        }
        public List<double> GetDoubleList(string idx)
        {
            return GetList<double>(idx);
        }
        public List<char> GetCharList(string idx)
        {
            return GetList<char>(idx);
        }
        public List<bool> GetBoolList(string idx)
        {
            return GetList<bool>(idx);
        }
        public List<string> GetStringList(string idx)
        {
            return GetList<string>(idx);
        }
        public List<Dbase> GetDbaseList(string idx)
        {
            return GetList<Dbase>(idx);
        }

        /// <summary>
        /// A value already of type T is returned as it is, a boxed int is unboxed straight into T
        /// (this only works for int-based enums), and anything else is cast to string and parsed by
        /// member name.
        /// </summary>
        public T GetEnum<T>(string idx)
        {
            object o = Get(idx);
            if (o == null)
                return default(T);
            if (o is T)
                return (T)o;
            T v= default(T);
            if (o is int)
            {
                v = (T)o;

            }
            else
            {
                v= (T)System.Enum.Parse(typeof(T), (string)o);
            }
            this.ChangeValueType(idx, v);
            return v;
        }

        #endregion

        #region  Set

        public void SetInt(string idx, int value)
        {
            Set(idx, value);
        }

        public void SetFloat(string idx, float value)
        {
            Set(idx, value);
        }

        public void SetString(string idx, string value)
        {
            Set(idx, value);
        }
        /// <summary>
        /// With copy set, a shallow copy is stored, so later edits to val do not reach the stored
        /// list, though the element objects are still shared. Without copy, val itself is stored.
        /// </summary>
        public void SetList<T>(string idx, List<T> val, bool copy)
        {
            if (copy)
            {
                var list = new List<T>();
                list.AddRange(val);
                Set(idx, list);
            }
            else
            {
                Set(idx, val);
            }
        }

  #endregion

  #region ext

        /// <summary>
        /// Only a type test, with no conversion: a stored int 5 read with Get&lt;long&gt; gives 0,
        /// and a missing key gives default(T).
        /// </summary>
        public T Get<T>(string idx)
        {
            object v = Get(idx);
          
            
            return (v is T) ? (T)v : default(T);           

            
        }

       
        

        /// <summary>
        /// A new T is created when the key is missing or when it holds a value of another type, and
        /// in that case the old value is overwritten.
        /// </summary>
        public T GetOrAdd<T>(string idx) where T : class, new()
        {
            T obj = Get<T>(idx);
            if (obj == null)
            {
                obj = Activator.CreateInstance(typeof(T)) as T;
                Set(idx, obj);
            }
            return obj;
        }

#endregion

#region static
        /// <summary>
        /// Decodes backslash escapes in inChars[off, off + len) into convtBuf and returns a new
        /// string. The buffer can be shared between calls because each call writes from index 0 and
        /// copies its result out.
        /// </summary>
        private static string LoadConvert(char[] inChars, int off, int len, char[] convtBuf)
        {
            // A bigger buffer is allocated only inside this call, so the caller's convtBuf stays
            // at its old size.
            if (convtBuf.Length < len)
            {
                int newLen = len * 2;
                // len * 2 overflows to a negative number above about 1.07 billion, so the size is
                // capped at int.MaxValue.
                if (newLen < 0)
                {
                    newLen = int.MaxValue;
                }
                convtBuf = new char[newLen];
            }
            char aChar;
            char[] resultChars = convtBuf;
            int resultIndex = 0;
            int end = off + len;

            while (off < end)
            {
                aChar = inChars[off++];
                if (aChar == '\\')
                {
                    aChar = inChars[off++];
                    if (aChar == 'u')
                    {
                        // Read the xxxx
                        int num = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            aChar = inChars[off++];
                            switch (aChar)
                            {
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    // Each digit shifts the running value left by four bits:
                                    // "00Ff" goes 0, 0, 15, 255, giving (char)255.
                                    num = (num << 4) + aChar - '0';
                                    break;
                                case 'a':
                                case 'b':
                                case 'c':
                                case 'd':
                                case 'e':
                                case 'f':
                                    num = (num << 4) + 10 + aChar - 'a';
                                    break;
                                case 'A':
                                case 'B':
                                case 'C':
                                case 'D':
                                case 'E':
                                case 'F':
                                    num = (num << 4) + 10 + aChar - 'A';
                                    break;
                                default:
                                    throw (new Exception(
                                        "Malformed \\uxxxx encoding."));
                            }
                        }
                        resultChars[resultIndex++] = (char)num;
                    }
                    else
                    {
                        // \t, \r, \n and \f become control characters, and any other escaped
                        // character stands for itself, so \= gives = and \\ gives a single
                        // backslash.
                        if (aChar == 't')
                        {
                            aChar = '\t';
                        }
                        else if (aChar == 'r')
                        {
                            aChar = '\r';
                        }
                        else if (aChar == 'n')
                        {
                            aChar = '\n';
                        }
                        else if (aChar == 'f')
                        {
                            aChar = '\f';
                        }
                        resultChars[resultIndex++] = aChar;
                    }
                }

                else
                {
                    resultChars[resultIndex++] = aChar;
                }

            }

            return new string(resultChars, 0, resultIndex);
        }


        /// <summary>
        /// Reads line-based key/value text: each line is trimmed, and blank lines and lines
        /// starting with # are skipped. A key ends at the first unescaped =, :, space, tab or form
        /// feed. Value text starting with { goes through JsonUtils.FromJson&lt;Dbase&gt;, and any
        /// other value text is stored as a string.
        /// </summary>
        public static Dbase RestoreProperties(string text)
        {
            
            Dbase db = new Dbase();
            using (System.IO.TextReader reader = new StringReader(text))
            {
                char[] convtBuf = new char[1024];
                string str;
                int len, valueStart, keyLen;
                char aChar;
                bool precedingBackslash,hasSep;
                while ((str = reader.ReadLine()) != null)
                {
                    str = str.Trim();
                    if (str.Length == 0 || str[0] == '#')
                        continue;

                    len = str.Length;
                    aChar = '\0';
                    keyLen=0;
                    valueStart = len;
                    hasSep = false;
                    precedingBackslash = false;
                    // Scans the key. precedingBackslash flips on each backslash, so in a\\=b the
                    // two backslashes cancel and = ends the key, while in a\=b the = is escaped
                    // and stays in the key.
                    while (keyLen < len)
                    {
                        aChar = str[keyLen];
                        if ((aChar == '=' ||
                              aChar == ':') && !precedingBackslash)
                        {
                            valueStart = keyLen + 1;
                            hasSep = true;
                            break;
                        }                       
                        if ((aChar == ' ' ||
                            aChar == '\t' || aChar == '\f') && !precedingBackslash)
                        {
                            valueStart = keyLen + 1;
                            break;
                        }

                        if (aChar == '\\')
                        {
                            precedingBackslash = !precedingBackslash;
                        }
                        else
                        {
                            precedingBackslash = false;
                        }
                        ++keyLen;
                    }

                    // Skips whitespace and at most one = or : after the key. For name = 5 the key
                    // ends at the space, then the =, and the next space are skipped, leaving the
                    // value 5.
                    while (valueStart < len)
                    {
                        aChar = str[valueStart];
                        if (aChar != ' ' && aChar != '\t' && aChar != '\f')
                        {
                            if (!hasSep && (aChar == '=' ||
                                     aChar == ':'))
                            {
                                hasSep = true;
                            }
                            else
                            {
                                break;
                            }
                        }
                        ++valueStart;
                    }

                    string key = LoadConvert(str.ToCharArray(), 0, keyLen, convtBuf);
                    string value = LoadConvert(str.ToCharArray(), valueStart, len - valueStart, convtBuf);
                    // db.Add routes to Set, so when a key appears twice the later line wins.
                    db.Add(key, value.StartsWith("{") ? (object)JsonUtils.FromJson<Dbase>(value) : value);           

                }                
            }
            return db;
        }




#endregion
    }



}
