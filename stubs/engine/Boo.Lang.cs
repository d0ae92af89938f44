// Stand-in for the Boo runtime (Boo.Lang.dll) that Unity shipped for UnityScript; NuGet does not
// serve it. Only the shapes the app's generator classes and languageChange's table use.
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
