// Stand-in for the NativeShare plugin: the device's share sheet, which is not rebuilt. It logs
// what it is handed and keeps it in Shared.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    public static readonly List<string> Shared = new List<string>();
    string m_Subject = "", m_Text = "";

    public NativeShare SetSubject(string subject) { m_Subject = subject; return this; }
    public NativeShare SetText(string text) { m_Text = text; return this; }

    public void Share()
    {
        Shared.Add(m_Text);
        Debug.Log("Share \"" + m_Subject + "\": " + m_Text);
    }
}
