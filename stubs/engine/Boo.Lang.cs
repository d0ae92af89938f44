// Stand-in for the Boo runtime (Boo.Lang.dll and Boo.Lang.Runtime) that Unity shipped for
// UnityScript; NuGet does not serve it. Only the shapes the app's generator classes use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A hand-written state machine: MoveNext switches on _state, and Yield records the
    /// next state and the value to hand out.</summary>
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>
    {
        protected T _current;
        public int _state;
        public T Current => _current;
        object IEnumerator.Current => _current;
        public abstract bool MoveNext();
        public void Reset() => throw new NotSupportedException();
        public virtual void Dispose() { }
        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }
        protected bool YieldDefault(int state)
        {
            _state = state;
            _current = default;
            return true;
        }
    }

    public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
    public class RuntimeServices
    {
        /// <summary>Boo's ==: numbers compare by value, anything else through Equals.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null) return rhs == null || rhs.Equals(null);
            if (rhs == null) return lhs.Equals(null);
            if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
                return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(object lhs, string rhs) => lhs + rhs;
    }
}
