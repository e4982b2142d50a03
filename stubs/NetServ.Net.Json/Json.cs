// Stands in for the NetServ.Net.Json library (assembly NetServ.Net.Json), which no registry serves.
// Only what 017 N25_QuanXian.BuildJson uses: JsonObject.Add(name, string | JsonArray), JsonArray.Add(JsonObject),
// JsonObject.Write(JsonWriter) and the writer's ToString(), which gives the JSON text of what was added.
// JsonWriter writes it on one line; IndentedJsonWriter puts each member on its own line, indented.
using System.Collections.Generic;
using System.Text;

namespace NetServ.Net.Json
{
    public class JsonObject
    {
        private readonly List<KeyValuePair<string, object>> members = new List<KeyValuePair<string, object>>();

        public void Add(string name, string value) { members.Add(new KeyValuePair<string, object>(name, value)); }

        public void Add(string name, JsonArray value) { members.Add(new KeyValuePair<string, object>(name, value)); }

        public void Write(JsonWriter writer)
        {
            writer.Begin('{');
            for (int i = 0; i < members.Count; i++)
            {
                writer.Item(i);
                writer.String(members[i].Key);
                writer.Colon();
                if (members[i].Value is JsonArray)
                    ((JsonArray)members[i].Value).Write(writer);
                else
                    writer.String((string)members[i].Value);
            }
            writer.End('}', members.Count);
        }
    }

    public class JsonArray
    {
        private readonly List<JsonObject> items = new List<JsonObject>();

        public void Add(JsonObject value) { items.Add(value); }

        internal void Write(JsonWriter writer)
        {
            writer.Begin('[');
            for (int i = 0; i < items.Count; i++)
            {
                writer.Item(i);
                items[i].Write(writer);
            }
            writer.End(']', items.Count);
        }
    }

    public class JsonWriter
    {
        private readonly StringBuilder text = new StringBuilder();
        private int depth;

        /// <summary>每层的缩进；null 表示不换行</summary>
        protected virtual string Indent { get { return null; } }

        internal void Begin(char c) { text.Append(c); depth++; }

        internal void End(char c, int count)
        {
            depth--;
            if (count > 0) NewLine();
            text.Append(c);
        }

        internal void Item(int index)
        {
            if (index > 0) text.Append(',');
            NewLine();
        }

        internal void Colon() { text.Append(Indent == null ? ":" : ": "); }

        internal void String(string s)
        {
            text.Append('"');
            foreach (char c in s ?? "")
            {
                if (c == '"' || c == '\\') text.Append('\\').Append(c);
                else if (c < ' ') text.Append("\\u").Append(((int)c).ToString("x4"));
                else text.Append(c);
            }
            text.Append('"');
        }

        private void NewLine()
        {
            if (Indent == null) return;
            text.Append('\n');
            for (int i = 0; i < depth; i++) text.Append(Indent);
        }

        public override string ToString() { return text.ToString(); }
    }

    public class IndentedJsonWriter : JsonWriter
    {
        protected override string Indent { get { return "  "; } }
    }
}
