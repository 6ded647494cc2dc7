/*
 * Array helpers in the style of LINQ that run eagerly with plain loops and return a finished
 * array, list or dictionary on every call. Most build a new result and leave the source array
 * alone, but MyLinqOrderBy sorts the array it is given in place.
 */
using System;
using System.Collections.Generic;


namespace Common.MyLinq {
    public static class LinqArrayD {
        #region Where
        /// <summary>
        /// Fills a scratch array as long as the input, then copies only the count kept items into
        /// an array of exact size; an empty input gives an empty array.
        /// </summary>
        public static T[] MyLinqWhere<T>(this T[] tt, Func<T, bool> f) {
            var temp = new T[tt.Length];
            var count = 0;
            for (int i = 0; i < tt.Length; i++) {
                if (f(tt[i])) {
                    temp[count] = tt[i];
                    count++;
                }
            }

            var ret = new T[count];

            Array.Copy(temp, ret, count);


            return ret;
        }

        #endregion

        #region Select
        /// <summary>
        /// Builds a new array of the same length, in the same order; it gives the same result as
        /// MyLinqToArray.
        /// </summary>
        public static T1[] MyLinqSelect<T0, T1>(this T0[] tt, Func<T0, T1> f) {
            var temp = new T1[tt.Length];
            for (int i = 0; i < tt.Length; i++) {
                temp[i] = f(tt[i]);
            }

            return temp;
        }
        #endregion

        #region ToList
        public static List<T1> MyLinqToList<T0, T1>(this T0[] tt, Func<T0, T1> f) {
            var temp = new List<T1>();
            foreach (var t in tt) {
                temp.Add(f(t));
            }

            return temp;
        }
        #endregion

        #region ToArray
        public static T1[] MyLinqToArray<T0, T1>(this T0[] tt, Func<T0, T1> f) {
            var temp = new T1[tt.Length];
            for (int i = 0; i < tt.Length; i++) {
                temp[i] = f(tt[i]);
            }

            return temp;
        }
        #endregion

        #region OrderBy
        /// <summary>
        /// The keys are computed once up front and swapped together with the elements, so vs[i]
        /// always stays the key of temp[i].
        /// </summary>
        public static T[] MyLinqOrderBy<T>(this T[] tt, Func<T, int> f) {


            var vs = tt.MyLinqToArray(f);

            // temp refers to the same array as tt, so the caller's array is reordered and the same
            // reference is returned.
            var temp = tt;

            {
                int i, j;

                T tmp;
                int tmpKey;
                // Compares each position with every later one and swaps when the later key is
                // smaller, which costs O(n²). Equal keys can change their relative order.
                for (i = 0; i < tt.Length; i++) {
                    for (j = i + 1; j < tt.Length; j++)
                        if (vs[j] < vs[i]) {

                            tmp = temp[j];
                            temp[j] = temp[i];
                            temp[i] = tmp;

                            tmpKey = vs[j];
                            vs[j] = vs[i];
                            vs[i] = tmpKey;
                        }
                }
            }
            return temp;
        }
        #endregion

        #region ToDictionary

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two elements give the same key.
        /// </summary>
        public static Dictionary<T0, T> MyLinqToDictionary<T, T0>(this T[] tt, Func<T, T0> Keyf) {
            var temp = new Dictionary<T0, T>();
            foreach (var t in tt) {
                temp.Add(Keyf(t), t);
            }

            return temp;
        }

        public static Dictionary<T0, T1> MyLinqToDictionary<T, T0, T1>(this T[] tt, Func<T, T0> Keyf, Func<T, T1> Vf) {
            var temp = new Dictionary<T0, T1>();
            foreach (var t in tt) {
                temp.Add(Keyf(t), Vf(t));
            }

            return temp;
        }

        #endregion

        #region ForEach
        public static void MyLinqForEach<T>(this T[] tt, Action<T> f) {
            foreach (var t in tt) {
                f(t);
            }
        }
        #endregion
    }

}
