// Stand-in for the UnityScript runtime (UnityScript.Lang.dll) that Unity shipped; NuGet does not
// serve it. Only the helpers the app's generator classes call.
using System.Collections;

namespace UnityScript.Lang
{
    public class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) =>
            obj is IEnumerator e ? e : obj is IEnumerable en ? en.GetEnumerator() : new object[] { obj }.GetEnumerator();

        /// <summary>Writes a changed loop variable back into a value-type collection; the
        /// collections the app loops over hold references, so there is nothing to write.</summary>
        public static void Update(IEnumerator e, object newValue) { }
    }
}
