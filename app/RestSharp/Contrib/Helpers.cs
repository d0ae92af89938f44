/*
 * Exposes the invariant culture through a shared static field.
 */
using System.Globalization;
namespace RestSharp.Contrib
{
    internal class Helpers
    {
        public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
    }
}
