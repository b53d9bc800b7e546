// Stand-in for the SimpleJSON plug-in (not served by any registry), written from how the scripts call it.
// Parsing hands on to System.Text.Json; text that is not JSON becomes one plain value, as the plug-in reads it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) => JSONNode.Parse(aJSON);
    }

    public abstract class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get => new JSONLazy(); set { } }
        public virtual JSONNode this[string aKey] { get => new JSONLazy(); set { } }
        public virtual int Count => 0;
        internal virtual string Value => "";
        internal virtual IEnumerable<KeyValuePair<string, JSONNode>> Items => Enumerable.Empty<KeyValuePair<string, JSONNode>>();
        public JSONArray AsArray => this as JSONArray;
        public virtual void Add(JSONNode aItem) { }
        internal abstract void Write(StringBuilder sb);
        public override string ToString() { var sb = new StringBuilder(); Write(sb); return sb.ToString(); }

        public struct Enumerator
        {
            readonly IEnumerator<KeyValuePair<string, JSONNode>> e;
            internal Enumerator(IEnumerable<KeyValuePair<string, JSONNode>> items) { e = items.ToList().GetEnumerator(); }
            public KeyValuePair<string, JSONNode> Current => e.Current;
            public bool MoveNext() => e.MoveNext();
        }
        public Enumerator GetEnumerator() => new Enumerator(Items);

        static bool IsNull(object o) => o is null || o is JSONNull || o is JSONLazy;
        public static implicit operator string(JSONNode d) => IsNull(d) ? null : d.Value;
        public static implicit operator JSONNode(string s) => s == null ? new JSONNull() : new JSONString(s);
        public static implicit operator double(JSONNode d) => d is JSONNumber n ? n.value : double.TryParse(d?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0;

        // a string node equals an equal string, a number node an equal number, null/missing equals null
        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b)) return true;
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return a.Same(b);
        }
        public static bool operator !=(JSONNode a, object b) => !(a == b);
        internal virtual bool Same(object b) => ReferenceEquals(this, b);
        public override bool Equals(object obj) => this == obj;
        public override int GetHashCode() => base.GetHashCode();

        public static JSONNode Parse(string aJSON)
        {
            try
            {
                using var doc = JsonDocument.Parse(aJSON ?? "");
                return From(doc.RootElement);
            }
            catch (JsonException)
            {
                // plain text: the plug-in keeps it as one value (a number when it reads as one)
                var t = string.Concat((aJSON ?? "").Where(c => c != '\r' && c != '\n' && c != '\t' && c != ' '));
                if (t.ToLower() == "null") return new JSONNull();
                return double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? new JSONNumber(v) : new JSONString(t);
            }
        }

        static JSONNode From(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Array:
                    var a = new JSONArray();
                    foreach (var x in e.EnumerateArray()) a.Add(From(x));
                    return a;
                case JsonValueKind.Object:
                    var o = new JSONObject();
                    foreach (var p in e.EnumerateObject()) o[p.Name] = From(p.Value);
                    return o;
                case JsonValueKind.String: return new JSONString(e.GetString());
                case JsonValueKind.Number: return new JSONNumber(e.GetDouble());
                case JsonValueKind.True: return new JSONBool(true);
                case JsonValueKind.False: return new JSONBool(false);
                default: return new JSONNull();
            }
        }

        internal static void Quote(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var c in s)
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: sb.Append(c); break;
                }
            sb.Append('"');
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> list = new List<JSONNode>();
        public override JSONNode this[int aIndex]
        {
            get => aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONLazy();
            set { if (aIndex < 0 || aIndex >= list.Count) list.Add(value); else list[aIndex] = value; }
        }
        public override int Count => list.Count;
        public override void Add(JSONNode aItem) => list.Add(aItem ?? new JSONNull());
        internal override IEnumerable<KeyValuePair<string, JSONNode>> Items => list.Select(n => new KeyValuePair<string, JSONNode>("", n));
        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); list[i].Write(sb); }
            sb.Append(']');
        }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> list = new List<KeyValuePair<string, JSONNode>>();
        public override JSONNode this[int aIndex]
        {
            get => aIndex >= 0 && aIndex < list.Count ? list[aIndex].Value : new JSONLazy();
            set { if (aIndex >= 0 && aIndex < list.Count) list[aIndex] = new KeyValuePair<string, JSONNode>(list[aIndex].Key, value); }
        }
        public override JSONNode this[string aKey]
        {
            get { foreach (var p in list) if (p.Key == aKey) return p.Value; return new JSONLazy(); }
            set
            {
                int i = list.FindIndex(p => p.Key == aKey);
                if (i < 0) list.Add(new KeyValuePair<string, JSONNode>(aKey, value)); else list[i] = new KeyValuePair<string, JSONNode>(aKey, value);
            }
        }
        public override int Count => list.Count;
        public override void Add(JSONNode aItem) => list.Add(new KeyValuePair<string, JSONNode>(Guid.NewGuid().ToString(), aItem));
        internal override IEnumerable<KeyValuePair<string, JSONNode>> Items => list;
        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); Quote(sb, list[i].Key); sb.Append(':'); list[i].Value.Write(sb); }
            sb.Append('}');
        }
    }

    class JSONString : JSONNode
    {
        readonly string value;
        internal JSONString(string v) { value = v; }
        internal override string Value => value;
        internal override bool Same(object b) => b is string s ? s == value : b is JSONString j && j.value == value;
        internal override void Write(StringBuilder sb) => Quote(sb, value);
    }

    class JSONNumber : JSONNode
    {
        internal readonly double value;
        internal JSONNumber(double v) { value = v; }
        internal override string Value => value.ToString(CultureInfo.InvariantCulture);
        internal override bool Same(object b) => b is JSONNumber n ? n.value == value
            : b is int || b is long || b is double || b is float || b is decimal || b is short || b is byte ? Convert.ToDouble(b) == value : false;
        internal override void Write(StringBuilder sb) => sb.Append(Value);
    }

    class JSONBool : JSONNode
    {
        readonly bool value;
        internal JSONBool(bool v) { value = v; }
        internal override string Value => value ? "true" : "false";
        internal override bool Same(object b) => b is bool x ? x == value : b is JSONBool j && j.value == value;
        internal override void Write(StringBuilder sb) => sb.Append(Value);
    }

    class JSONNull : JSONNode
    {
        internal override string Value => "null";
        internal override void Write(StringBuilder sb) => sb.Append("null");
    }

    // what a missing index or key gives: equals null; a store into it is lost
    class JSONLazy : JSONNull { }
}
