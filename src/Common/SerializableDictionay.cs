/*
 * Lets Unity serialize a dictionary by copying it into two parallel lists, Keys and Values, just
 * before serialization and rebuilding the dictionary from them afterward. At runtime only the
 * dictionary is read or written; the lists are refreshed only in OnBeforeSerialize. Reading a
 * missing key returns default(V) instead of throwing, and writing a key adds it or replaces its
 * value.
 */
namespace Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    [System.Serializable]
    public class SerializableDictionay<K, V> : ISerializationCallbackReceiver, IEnumerable<KeyValuePair<K, V>>
    {
        [SerializeField]
        private List<K> Keys;
        [SerializeField]
        private List<V> Values;
        private Dictionary<K, V> dictionay = new Dictionary<K, V>();

        public V this[K Key]
        {
            get
            {
                if (!this.dictionay.ContainsKey(Key))
                {
                    return default(V);
                }
                return this.dictionay[Key];
            }
            set
            {
                this.dictionay[Key] = value;
            }
        }

        public int Count
        {
            get
            {
                return this.dictionay.Count;
            }
        }

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            foreach (KeyValuePair<K, V> pair in this.dictionay)
            {
                yield return pair;
            }
        }

        public void OnAfterDeserialize()
        {
            // If Values is shorter than Keys, say three keys and two values, the third key maps to
            // default(V). Extra values are ignored, and a repeated key keeps the last value paired
            // with it.
            this.dictionay = new Dictionary<K, V>();
            for (int i = 0; i < this.Keys.Count; i++)
            {
                if (i < this.Values.Count)
                {
                    this.dictionay[this.Keys[i]] = this.Values[i];
                }
                else
                {
                    this.dictionay[this.Keys[i]] = default(V);
                }
            }
        }

        public void OnBeforeSerialize()
        {
            // New lists are built on every pass, so entries removed since the last serialization
            // do not linger.
            this.Keys = new List<K>();
            this.Values = new List<V>();
            foreach (KeyValuePair<K, V> pair in this.dictionay)
            {
                this.Keys.Add(pair.Key);
                this.Values.Add(pair.Value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<K, V> pair in this.dictionay)
            {
                yield return pair;
            }
        }
    }
}
