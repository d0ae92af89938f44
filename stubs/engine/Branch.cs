// Stand-in for the Branch deep-link service and its SDK, which is not rebuilt: a plain stand-in
// that logs what the app asks of it and makes links that carry their data in the query.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Branch
{
    public static void logout() => Debug.Log("Branch: logout");

    /// <summary>A link to baseUrl that opens the app with the given data.</summary>
    public static string link(string baseUrl, string title, Dictionary<string, string> data)
    {
        var url = baseUrl + "?" + string.Join("&", data.Select(d => d.Key + "=" + Uri.EscapeDataString(d.Value)));
        Debug.Log("Branch: link \"" + title + "\" " + url);
        return url;
    }
}
