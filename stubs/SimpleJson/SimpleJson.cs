// Stand-in for SimpleJson (JsonObject, JsonArray, SimpleJson.DeserializeObject/SerializeObject), handing the parsing and writing to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace SimpleJson
{
    /// <summary>A JSON object: keys in the order read or added.</summary>
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() => SimpleJson.SerializeObject(this);
    }

    public class JsonArray : List<object>
    {
        public override string ToString() => SimpleJson.SerializeObject(this);
    }

    public static class SimpleJson
    {
        /// <summary>Objects become JsonObject, arrays JsonArray, whole numbers long, other numbers double; bad JSON throws SerializationException.</summary>
        public static object DeserializeObject(string json)
        {
            try
            {
                using var doc = JsonDocument.Parse(json);
                return Convert(doc.RootElement);
            }
            catch (JsonException e) { throw new System.Runtime.Serialization.SerializationException("Invalid JSON string", e); }
        }

        public static bool TryDeserializeObject(string json, out object result)
        {
            try { result = DeserializeObject(json); return true; }
            catch (System.Runtime.Serialization.SerializationException) { result = null; return false; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var o = new JsonObject();
                    foreach (var p in e.EnumerateObject()) o[p.Name] = Convert(p.Value);
                    return o;
                case JsonValueKind.Array:
                    var a = new JsonArray();
                    foreach (var x in e.EnumerateArray()) a.Add(Convert(x));
                    return a;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static string SerializeObject(object value)
        {
            var buffer = new System.IO.MemoryStream();
            using (var w = new Utf8JsonWriter(buffer, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                Write(w, value);
            return System.Text.Encoding.UTF8.GetString(buffer.ToArray());
        }

        static void Write(Utf8JsonWriter w, object v)
        {
            switch (v)
            {
                case null: w.WriteNullValue(); break;
                case string s: w.WriteStringValue(s); break;
                case bool b: w.WriteBooleanValue(b); break;
                case Enum en: w.WriteNumberValue(System.Convert.ToInt64(en)); break;
                case int or long or short or byte or uint or ushort or sbyte: w.WriteNumberValue(System.Convert.ToInt64(v)); break;
                case float or double or decimal or ulong: w.WriteNumberValue(System.Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
                case IDictionary<string, object> d:
                    w.WriteStartObject();
                    foreach (var kv in d) { w.WritePropertyName(kv.Key); Write(w, kv.Value); }
                    w.WriteEndObject();
                    break;
                case IEnumerable list:
                    w.WriteStartArray();
                    foreach (var x in list) Write(w, x);
                    w.WriteEndArray();
                    break;
                // Any other value is written as its ToString() text in this stub, unlike
                // SimpleJson, whose default serializer strategy writes the public fields and
                // properties of such an object as a JSON object.
                default: w.WriteStringValue(v.ToString()); break;
            }
        }
    }
}
