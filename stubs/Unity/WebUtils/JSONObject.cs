// Stand-in for the WebUtils JSONObject library: not the real one; parsing is handed on to System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace WebUtils
{
    public class JSONObject
    {
        public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

        public Type type = Type.NULL;
        // Object keys in document order; null unless the value is an object.
        public List<string> keys;
        // Values (for an object in key order); null unless the value is an object or an array.
        public List<JSONObject> list;
        // The unescaped text of a JSON string; null for every other type.
        public string str;
        public float n;

        private readonly JsonElement element;

        // The strict flag is accepted and ignored: text that does not parse gives a NULL object.
        public JSONObject(string text, bool strict = false)
        {
            if (string.IsNullOrEmpty(text)) return;
            JsonElement root;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(text)) root = doc.RootElement.Clone();
            }
            catch (JsonException) { return; }
            element = root;
            Fill();
        }

        private JSONObject(JsonElement el)
        {
            element = el;
            Fill();
        }

        private void Fill()
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    type = Type.OBJECT;
                    keys = new List<string>();
                    list = new List<JSONObject>();
                    foreach (JsonProperty p in element.EnumerateObject())
                    {
                        keys.Add(p.Name);
                        list.Add(new JSONObject(p.Value));
                    }
                    break;
                case JsonValueKind.Array:
                    type = Type.ARRAY;
                    list = new List<JSONObject>();
                    foreach (JsonElement e in element.EnumerateArray()) list.Add(new JSONObject(e));
                    break;
                case JsonValueKind.String:
                    type = Type.STRING;
                    str = element.GetString();
                    break;
                case JsonValueKind.Number:
                    type = Type.NUMBER;
                    n = (float)element.GetDouble();
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    type = Type.BOOL;
                    break;
            }
        }

        public int Count => list == null ? -1 : list.Count;

        public bool IsString => type == Type.STRING;

        // The value of the first field with this name, or null when there is none.
        public JSONObject GetField(string name)
        {
            if (keys == null) return null;
            int i = keys.IndexOf(name);
            return i < 0 ? null : list[i];
        }

        // Compact JSON text of this value ("null" for a NULL object).
        public override string ToString()
        {
            if (element.ValueKind == JsonValueKind.Undefined) return "null";
            using (MemoryStream ms = new MemoryStream())
            {
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                    element.WriteTo(w);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
