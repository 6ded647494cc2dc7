/*
 * Static helpers that classify a Type, or an object's runtime type, as number, bool, enum,
 * primitive or value type by comparing it against fixed sets of built-in types. The object
 * overloads call GetType on their argument, so a null argument throws NullReferenceException.
 * IsValueObject tries the narrower checks first and falls back to System.ValueType, logging an
 * error whenever that fallback is reached.
 */
using System;
using System.Reflection;

namespace Common
{
    public class TypeD
    {

        public TypeD()
        {
        }

        /// <summary>
        /// This set includes decimal, IntPtr and UIntPtr but not char or bool, so it differs from
        /// IsPrimitive.
        /// </summary>
        public static bool IsNumberType(Type t)
        {
            if (t == typeof(short)) return true;
            if (t == typeof(int)) return true;
            if (t == typeof(long)) return true;
            if (t == typeof(float)) return true;
            if (t == typeof(double)) return true;
            if (t == typeof(ushort)) return true;
            if (t == typeof(uint)) return true;
            if (t == typeof(ulong)) return true;
            if (t == typeof(byte)) return true;
            if (t == typeof(decimal)) return true;
            if (t == typeof(sbyte)) return true;
            if (t == typeof(UIntPtr)) return true;
            if (t == typeof(IntPtr)) return true;
            return false;
        }
        public static bool IsBoolObject(System.Object ob)
        {
            Type t = ob.GetType();
            return IsBoolType(t);
        }
        public static bool IsBoolType(Type t)
        {
            if (t == typeof(bool)) return true;
            if (t == typeof(Boolean)) return true;
            return false;
        }
        public static bool IsNumberObject(System.Object ob)
        {
            Type t = ob.GetType();
            return IsNumberType(t);

        }
        //判断是否是基本数据类型
        public static bool IsPrimitive(Type t)
        {
            // These are the same types Type.IsPrimitive reports as primitive. decimal and string
            // are not included.
            if (t == typeof(bool)) return true;
            if (t == typeof(byte)) return true;
            if (t == typeof(Byte)) return true;
            if (t == typeof(sbyte)) return true;
            if (t == typeof(short)) return true;
            if (t == typeof(ushort)) return true;
            if (t == typeof(int)) return true;
            if (t == typeof(uint)) return true;
            if (t == typeof(long)) return true;
            if (t == typeof(ulong)) return true;
            if (t == typeof(IntPtr)) return true;
            if (t == typeof(UIntPtr)) return true;
            if (t == typeof(char)) return true;
            if (t == typeof(double)) return true;
            if (t == typeof(float)) return true;

            return false;

        }
        public static bool IsEnumType(Type t)
        {
            try
            {
                // A null t throws NullReferenceException here, which the catch below turns into
                // false.
                if (t.IsEnum)
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        public static bool IsEnumObject(System.Object ob)
        {
            Type t = ob.GetType();
            return IsEnumType(t);
        }

        public static bool IsValueObject(System.Object ob)
        {
            Type t = ob.GetType();
            // The checks run in order: number, then enum, then bool, then the ValueType fallback.
            if (IsNumberType(t))
                return true;
            if (IsEnumObject(ob))
                return true;
            if (IsBoolType(t))
                return true;
            // This branch is reached by other structs, such as char, DateTime or a user-defined
            // struct, which return true after the log entry.
            if (ob is System.ValueType)
            {
                LogUtils.Error("这里判断isValueType可能会有问题");
                return true;
            }
            return false;
        }
    }
}
