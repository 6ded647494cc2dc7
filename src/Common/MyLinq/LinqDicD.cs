/*
 * Extension methods in the style of LINQ for Dictionary<T0, T1> that enumerate it once each, in
 * the dictionary's own order, passing every KeyValuePair to the caller's delegates. They run
 * eagerly and return new dictionaries, lists or scalars without changing the source.
 */
using System;
using System.Collections.Generic;

namespace Common.MyLinq
{
    public static class LinqDicD
    {

      
     
        #region Sum

        /// <summary>
        /// The int additions wrap on overflow unless the project compiles with checked arithmetic;
        /// an empty dictionary gives 0.
        /// </summary>
        public static int MyLinqSum<T0, T1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, int> f)
        {
            var sum = 0;
            foreach(var ttt in tt)
            {
                sum += f(ttt);
            }
            return sum;
        }
        /// <summary>
        /// Adds f only for entries that pass bf, so f is never called for entries that are filtered
        /// out.
        /// </summary>
        public static int MyLinqWhreeSum<T0, T1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, bool> bf, Func<KeyValuePair<T0, T1>, int> f)
        {
            var sum = 0;

            foreach (var ttt in tt)
            {
                if (bf(ttt))
                    sum += f(ttt);
            }
            return sum;
        }
        #endregion

        #region All
        /// <summary>
        /// Stops at the first entry that fails; an empty dictionary gives true.
        /// </summary>
        public static bool MyLinqAll<T0, T1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, bool> bf)
        {
            foreach (var ttt in tt)
            {
                if (!bf(ttt))
                    return false;
            }
            return true;
        }
        #endregion

        #region Any
        /// <summary>
        /// Stops at the first match; an empty dictionary gives false.
        /// </summary>
        public static bool MyLinqAny<T0, T1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, bool> f)
        {
            foreach (var t in tt)
            {
                if (f(t))
                    return true;
            }

            return false;
        }

        #endregion

        #region Where
        /// <summary>
        /// Keys are copied from a dictionary, so Add cannot meet a duplicate.
        /// </summary>
        public static Dictionary<T0, T1> MyLinqWhere<T0, T1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, bool> f)
        {
            var tempList = new Dictionary<T0, T1>();
            foreach (var t in tt)
            {
                if (f(t))
                {
                    tempList.Add(t.Key, t.Value);
                }
            }

            return tempList;
        }

        #endregion      

        #region ForEach
        public static void MyLinqForEach<T0, T1>(this Dictionary<T0, T1> tt, Action<KeyValuePair<T0, T1>> f)
        {
            foreach (var t in tt)
            {
                f(t);
            }
        }

        /// <summary>
        /// Passes the key and the value as separate arguments instead of a KeyValuePair.
        /// </summary>
        public static void MyLinqForEach<T0, T1>(this Dictionary<T0, T1> tt, System.Action<T0,T1> f)
        {
            foreach (var t in tt)
            {
                f(t.Key,t.Value);
            }
        }

        #endregion

        #region ToSelect
        /// <summary>
        /// Keeps each value and re-keys it with Kf. Add throws ArgumentException if Kf maps two
        /// entries to the same key. It gives the same result as the one-delegate
        /// MyLinqToDictionary.
        /// </summary>
        public static Dictionary<K1, T1> MyLinqToSelect<T0, T1, K1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, K1> Kf)
        {
            var temp = new Dictionary<K1, T1>();
            foreach (var t in tt)
            {
                temp.Add(Kf(t), t.Value);
            }

            return temp;

        }

        /// <summary>
        /// Builds both key and value from each entry; as elsewhere, a duplicate key from Kf throws
        /// ArgumentException.
        /// </summary>
        public static Dictionary<K1, K2> MyLinqToSelect<T0, T1, K1, K2>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, K1> Kf, Func<KeyValuePair<T0, T1>, K2> Vf)
        {
            var temp = new Dictionary<K1, K2>();
            foreach (var t in tt)
            {
                temp.Add(Kf(t), Vf(t));
            }

            return temp;

        }
        #endregion

        #region ToList
        public static List<T> MyLinqToList<T0, T1, T>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, T> f)
        {
            var temp = new List<T>();
            foreach (var t in tt)
            {
                temp.Add(f(t));
            }

            return temp;
        }
        #endregion

        #region ToDictionary

        /// <summary>
        /// Same rule as MyLinqToSelect: values are kept as they are, and a key repeated by Kf
        /// throws.
        /// </summary>
        public static Dictionary<K1, T1> MyLinqToDictionary<T0, T1, K1>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, K1> Kf)
        {
            var temp = new Dictionary<K1, T1>();
            foreach (var t in tt)
            {
                temp.Add(Kf(t), t.Value);
            }

            return temp;
        }

        public static Dictionary<K1, K2> MyLinqToDictionary<T0, T1, K1, K2>(this Dictionary<T0, T1> tt, Func<KeyValuePair<T0, T1>, K1> Kf, Func<KeyValuePair<T0, T1>, K2> Vf)
        {
            var temp = new Dictionary<K1, K2>();
            foreach (var t in tt)
            {
                temp.Add(Kf(t), Vf(t));
            }

            return temp;
        }
        #endregion
    }
}
