// Stand-in for the JSONObject plugin (Defective Studios) that the app reads server answers with.
// A small working JSON reader: str keeps a string's raw text, escapes and all, as the plugin does
// (the app unescapes it itself), and ToString() writes the value back as JSON text.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject : IEnumerable
{
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL, BAKED }

    public Type type = Type.NULL;
    public List<JSONObject> list;
    public List<string> keys;
    public string str;
    public float n;
    public bool b;
    string m_NumberText;

    public JSONObject() { }

    /// <summary>Reads JSON text; text that is not JSON gives a NULL object.</summary>
    public JSONObject(string text)
    {
        int pos = 0;
        try
        {
            var parsed = Parse(text ?? "", ref pos);
            Skip(text, ref pos);
            if (pos == text.Length) Copy(parsed);
        }
        catch (System.Exception) { type = Type.NULL; }
    }

    void Copy(JSONObject o)
    {
        type = o.type; list = o.list; keys = o.keys; str = o.str; n = o.n; b = o.b; m_NumberText = o.m_NumberText;
    }

    public int Count => list == null ? -1 : list.Count;
    public JSONObject this[int index] => list != null && list.Count > index ? list[index] : null;
    public JSONObject this[string name] => GetField(name);

    public JSONObject GetField(string name)
    {
        if (type != Type.OBJECT) return null;
        int i = keys.IndexOf(name);
        return i < 0 ? null : list[i];
    }

    public bool HasField(string name) => type == Type.OBJECT && keys.Contains(name);

    public static implicit operator bool(JSONObject o) => (object)o != null;

    public IEnumerator GetEnumerator() => (list ?? new List<JSONObject>()).GetEnumerator();

    public override string ToString()
    {
        var sb = new StringBuilder();
        Write(sb);
        return sb.ToString();
    }

    void Write(StringBuilder sb)
    {
        switch (type)
        {
            case Type.STRING: sb.Append('"').Append(str).Append('"'); break;
            case Type.NUMBER: sb.Append(m_NumberText ?? n.ToString(CultureInfo.InvariantCulture)); break;
            case Type.BOOL: sb.Append(b ? "true" : "false"); break;
            case Type.OBJECT:
                sb.Append('{');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    sb.Append('"').Append(keys[i]).Append("\":");
                    list[i].Write(sb);
                }
                sb.Append('}');
                break;
            case Type.ARRAY:
                sb.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    list[i].Write(sb);
                }
                sb.Append(']');
                break;
            default: sb.Append("null"); break;
        }
    }

    static void Skip(string s, ref int pos) { while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++; }

    static JSONObject Parse(string s, ref int pos)
    {
        Skip(s, ref pos);
        char c = s[pos];
        var o = new JSONObject();
        if (c == '{' || c == '[')
        {
            bool isObject = c == '{';
            o.type = isObject ? Type.OBJECT : Type.ARRAY;
            o.list = new List<JSONObject>();
            if (isObject) o.keys = new List<string>();
            pos++;
            Skip(s, ref pos);
            if (s[pos] == (isObject ? '}' : ']')) { pos++; return o; }
            while (true)
            {
                if (isObject)
                {
                    Skip(s, ref pos);
                    o.keys.Add(RawString(s, ref pos));
                    Skip(s, ref pos);
                    if (s[pos++] != ':') throw new System.FormatException();
                }
                o.list.Add(Parse(s, ref pos));
                Skip(s, ref pos);
                char next = s[pos++];
                if (next == (isObject ? '}' : ']')) return o;
                if (next != ',') throw new System.FormatException();
            }
        }
        if (c == '"') { o.type = Type.STRING; o.str = RawString(s, ref pos); return o; }
        if (s.Length >= pos + 4 && s.Substring(pos, 4) == "true") { pos += 4; o.type = Type.BOOL; o.b = true; return o; }
        if (s.Length >= pos + 5 && s.Substring(pos, 5) == "false") { pos += 5; o.type = Type.BOOL; return o; }
        if (s.Length >= pos + 4 && s.Substring(pos, 4) == "null") { pos += 4; return o; }
        int start = pos;
        while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0) pos++;
        o.m_NumberText = s.Substring(start, pos - start);
        o.n = float.Parse(o.m_NumberText, NumberStyles.Float, CultureInfo.InvariantCulture);
        o.type = Type.NUMBER;
        return o;
    }

    /// <summary>The text between the quotes, with its escapes left as they are.</summary>
    static string RawString(string s, ref int pos)
    {
        if (s[pos] != '"') throw new System.FormatException();
        int start = ++pos;
        while (s[pos] != '"') pos += s[pos] == '\\' ? 2 : 1;
        return s.Substring(start, pos++ - start);
    }
}
