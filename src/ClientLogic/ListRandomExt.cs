/*
 * Picks a uniformly random element; Unity's integer Random.Range excludes its upper bound, so the
 * index runs from 0 to Count-1.
 */
using System.Collections.Generic;

namespace ClientLogic
{
    public static class ListRandomExt
    {
        /// <summary>
        /// 随机取一个元素，空表返回默认值
        /// </summary>
        public static T PickRandom<T>(this List<T> list)
        {
            if (list == null || list.Count == 0)
            {
                return default(T);
            }
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
