/*
 * Wraps a typed value as a Mixed with its MixedType and marks it as set.
 */
namespace Common
{
    public class MixedUnion<T> : Mixed
    {
        public T Value { get; private set; }

        public MixedUnion(T value, MixedType type)
        {
            Value = value;
            ValueType = type;
            HasValue = true;
        }
    }
}
