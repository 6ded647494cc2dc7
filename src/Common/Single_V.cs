/*
 * Abstract generic holder whose subclasses store one value of type T and expose it through
 * SetValue and GetValue.
 */
using System;
using Common;

namespace Common
{
    [System.Serializable]
    public abstract class Single_V<T>
    {
        protected Single_V()
        {
        }

        public abstract void SetValue(T a);

        public abstract T GetValue();
    }
}
