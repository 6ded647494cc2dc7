/*
 * List helpers in the style of LINQ, the List twin of LinqArrayD: eager plain loops that return a
 * new list or a count and leave the source list alone.
 */
using System;
using System.Collections.Generic;


namespace Common.MyLinq {
    public static class LinqListD {
        public static List<T1> MyLinqSelect<T0, T1>(this List<T0> tt, Func<T0, T1> f) {
            var temp = new List<T1>(tt.Count);
            foreach (var t in tt) {
                temp.Add(f(t));
            }

            return temp;
        }

        public static List<T1> MyLinqToList<T0, T1>(this List<T0> tt, Func<T0, T1> f) {
            return tt.MyLinqSelect(f);
        }

        public static int MyLinqWhreeCount<T>(this List<T> tt, Func<T, bool> f) {
            var count = 0;
            foreach (var t in tt) {
                if (f(t)) {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Passes each element with its index.
        /// </summary>
        public static void MyLinqForEach<T>(this List<T> tt, Action<T, int> f) {
            for (int i = 0; i < tt.Count; i++) {
                f(tt[i], i);
            }
        }
    }
}
