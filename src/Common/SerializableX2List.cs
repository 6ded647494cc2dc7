/*
 * Lets Unity serialize a list of lists by flattening it into a row count, a list of row lengths
 * and one list of all elements, then splitting that back into rows after deserialization. At
 * runtime only the nested values list is used, and the indexer, Add, Remove and RemoveAt all act
 * on whole rows. After deserialization the runtime rows are fresh lists rebuilt from the flat
 * data.
 */
namespace Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    [System.Serializable]
    public class SerializableX2List<T> : ISerializationCallbackReceiver, IEnumerable<IList<T>>
    {
        [SerializeField]
        private int TotalCount;
        [SerializeField]
        private List<int> ChildCount;
        [SerializeField]
        private List<T> ChildValue;
        private List<List<T>> values = new List<List<T>>();

        public int Count
        {
            get
            {
                return this.values.Count;
            }
        }

        public List<T> this[int Key]
        {
            get
            {
                // An index outside 0 to Count-1 throws ArgumentOutOfRangeException from List<T>.
                return this.values[Key];
            }
            set
            {
                this.values[Key] = value;
            }
        }

        public void Add(List<T> Value)
        {
            this.values.Add(Value);
        }

        public bool Remove(List<T> Value)
        {
            // List<T> uses reference equality, so only the same row instance is removed, not an
            // equal-looking one.
            return this.values.Remove(Value);
        }

        public void RemoveAt(int Index)
        {
            this.values.RemoveAt(Index);
        }

        public void OnAfterDeserialize()
        {
            this.values = new List<List<T>>();
            int index = 0;
            // For example, TotalCount 2, ChildCount [2,1] and ChildValue [a,b,c] rebuild
            // [[a,b],[c]]. index carries over between rows, so each row takes the next
            // ChildCount[i] elements from ChildValue in order.
            for (int i = 0; i < this.TotalCount; i++)
            {
                this.values.Add(new List<T>());
                int index2 = index + this.ChildCount[i];
                while (index < index2)
                {
                    this.values[i].Add(this.ChildValue[index]);
                    index++;
                }
            }
        }

        public void OnBeforeSerialize()
        {
            // These three fields must stay consistent: ChildCount has TotalCount entries, and
            // ChildValue holds exactly as many elements as those entries add up to.
            this.TotalCount = this.values.Count;
            this.ChildCount = new List<int>();
            this.ChildValue = new List<T>();
            for (int i = 0; i < this.values.Count; i++)
            {
                this.ChildCount.Add(this.values[i].Count);
                for (int j = 0; j < this.values[i].Count; j++)
                {
                    this.ChildValue.Add(this.values[i][j]);
                }
            }
        }

        public IEnumerator<IList<T>> GetEnumerator()
        {
            foreach (List<T> list in this.values)
            {
                yield return list;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (List<T> list in this.values)
            {
                yield return list;
            }
        }
    }
}
