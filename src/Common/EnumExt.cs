/*
 * Parses a string into enum T, ignoring case and surrounding whitespace.
 */
using System;

namespace Common
{
    public static class EnumExt
    {
        public static T ToEnum<T>(this string str) where T : struct
        {
            return (T)Enum.Parse(typeof(T), str.Trim(), true);
        }
    }
}
