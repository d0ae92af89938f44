// Stand-in for RestSharp's HttpUtility (RestSharp.Contrib), which the tree names but does not hold;
// it hands on to the framework's HTML decoder.
namespace RestSharp.Contrib
{
    public sealed class HttpUtility
    {
        public static string HtmlDecode(string s) => System.Net.WebUtility.HtmlDecode(s);
    }
}
