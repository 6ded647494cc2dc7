/*
 * Mixed is a tagged value that holds an int, float, bool or string inside a MixedUnion<T> subclass
 * and converts implicitly to and from those C# types. ResolveMixed parses text in the form
 * ToString produces, so a value can round-trip through a string. Converting out of a Mixed checks
 * ValueType first and throws on a mismatch, except that float also accepts an int. A null Mixed,
 * or one without HasValue, yields the target type's default.
 */
using System;

namespace Common
{
    public class Mixed
    {
        public Common.MixedType ValueType { get; protected set; }
        public bool HasValue { get; protected set; }
        /// <summary>
        /// For example, "2.5f" drops the trailing f and gives the float 2.5, a quoted abc loses its
        /// first and last characters and gives the string abc, and "12" gives the int 12. The f
        /// test runs before the quote test. A null value reaches the default branch and throws when
        /// EndsWith is called.
        /// </summary>
        public static Mixed ResolveMixed(string value)
        {
            try
            {
                switch (value)
                {
                    case "True":
                    case "False":
                        // Each return passes the parsed value through one of the implicit
                        // operators below, which wraps it in a tagged Mixed.
                        return Convert.ToBoolean(value);
                    default:
                        if (value.EndsWith("f"))
                            return Convert.ToSingle(value.Substring(0, value.Length - 1));
                        else if (value.StartsWith("\""))
                            return value.Substring(1, value.Length - 2);
                        else
                            return Convert.ToInt32(value);

                }

            }
            catch (Exception)
            {
                // Parse failures from Convert, such as FormatException or OverflowException,
                // propagate to the caller unchanged.
                throw;
            }

        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Equality is inherited from object, so two Mixed values holding the same number are still
        /// not Equal unless they are the same instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override string ToString()
        {

            // The output matches what ResolveMixed accepts: a float 1.5 prints as 1.5f and a
            // string abc prints as "abc". Any tag not listed here throws.
            switch (this.ValueType)
            {
                case Common.MixedType.FLOAT:
                    return String.Format("{0}f", (float)this);
                case Common.MixedType.INT:
                    return String.Format("{0}", (int)this);
                case Common.MixedType.BOOL:
                    return String.Format("{0}", (bool)this);
                case Common.MixedType.STRING:
                    return String.Format("\"{0}\"", (string)this);
                case Common.MixedType.NULL:
                    return "null";
                default:
                    throw new NullReferenceException();
            }
        }
        #region 隐式转换
        public static implicit operator Common.Mixed(int Value)
        {
            // The value is tagged INT, and the matching cast back reads it from MixedUnion<int>.
            return new Common.MixedUnion<int>(Value, MixedType.INT);
        }
        public static implicit operator int(Common.Mixed Value)
        {
            // A null or empty Mixed converts to 0 rather than throwing. Any tag other than INT
            // throws, with the value's ToString text in the message.
            if (Value != null && Value.HasValue)
            {
                if (Value.ValueType == MixedType.INT)
                {
                    // This cast relies on the ValueType tag agreeing with the MixedUnion type
                    // argument.
                    var t = Value as MixedUnion<int>;
                    return t.Value;
                }
                else
                {
                    throw new Exception(string.Format("{0} cast int error", Value.ToString()));
                }
            }
            return 0;
        }

        public static implicit operator Common.Mixed(float Value)
        {
            return new Common.MixedUnion<float>(Value, Common.MixedType.FLOAT);
        }
        public static implicit operator float(Common.Mixed Value)
        {
            if (Value != null && Value.HasValue)
            {
                if (Value.ValueType == MixedType.FLOAT)
                {
                    var t = Value as MixedUnion<float>;
                    return t.Value;
                }
                else if (Value.ValueType == MixedType.INT)
                {
                    var t = Value as MixedUnion<int>;
                    return t.Value;
                }
                else
                {
                    throw new Exception(string.Format("{0} cast float error", Value.ToString()));
                }
            }
            return 0;
        }

        public static implicit operator Common.Mixed(string Value)
        {
            // A null string is still wrapped and tagged STRING.
            return new Common.MixedUnion<string>(Value, Common.MixedType.STRING);
        }
        public static implicit operator string(Common.Mixed Value)
        {
            if (Value != null && Value.HasValue)
            {
                if (Value.ValueType == MixedType.STRING)
                {
                    var t = Value as MixedUnion<string>;
                    return t.Value;
                }
                else
                {
                    throw new Exception(string.Format("{0} cast string error", Value.ToString()));
                }
            }
            // A null or empty Mixed converts to a null string.
            return null;
        }

        public static implicit operator Common.Mixed(bool Value)
        {
            return new Common.MixedUnion<bool>(Value, Common.MixedType.BOOL);
        }
        public static implicit operator bool(Common.Mixed Value)
        {
            if (Value != null && Value.HasValue)
            {
                if (Value.ValueType == MixedType.BOOL)
                {
                    var t = Value as MixedUnion<bool>;
                    return t.Value;
                }
                else
                {
                    throw new Exception(string.Format("{0} cast bool error", Value.ToString()));
                }

            }
            // A null or empty Mixed converts to false.
            return false;
        }
        #endregion       
    }
}
