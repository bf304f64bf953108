/*
 * Converts between JSON text and plain objects with System.Text.Json. Deserialize parses into a
 * JsonDocument, and Read walks it recursively into JsonObject and JsonArray containers. Serialize
 * has Write recurse over dictionaries and lists into a compact Utf8JsonWriter in memory. Numbers
 * come back as long when integral and as double otherwise, and unparsable text yields null instead
 * of an exception.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Mimenia.SDK
{
    /// <summary>
    /// JSON text to and from JsonObject/JsonArray; numbers come back as long (integral) or double.
    /// </summary>
    public static class MiniJson
    {
        /// <summary>
        /// No indentation keeps the output compact, and relaxed escaping leaves non-ASCII
        /// characters unescaped.
        /// </summary>
        static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// JSON text of a JsonObject/dictionary, JsonArray/list, string, bool, number, enum (as its
        /// number) or null.
        /// </summary>
        public static string Serialize(object _obj)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Disposing the writer before ToArray flushes its bytes into the stream.
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, writerOptions))
                {
                    Write(writer, _obj);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// JsonObject, JsonArray, string, long, double, bool or null; null when the text is not
        /// JSON.
        /// </summary>
        public static object Deserialize(string _json)
        {
            if (_json == null)
                return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(_json))
                {
                    return Read(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static object Read(JsonElement _element)
        {
            switch (_element.ValueKind)
            {
                case JsonValueKind.Object:
                    JsonObject obj = new JsonObject();
                    foreach (JsonProperty p in _element.EnumerateObject())
                        obj[p.Name] = Read(p.Value);
                    return obj;
                case JsonValueKind.Array:
                    JsonArray array = new JsonArray();
                    foreach (JsonElement e in _element.EnumerateArray())
                        array.Add(Read(e));
                    return array;
                case JsonValueKind.String:
                    return _element.GetString();
                case JsonValueKind.Number:
                    long l;
                    // Integral literals within long range become long, so 42 gives 42L; 1.0, 1.5
                    // and 1e30 fail TryGetInt64 and come back as double.
                    if (_element.TryGetInt64(out l))
                        return l;
                    return _element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                // JSON null lands here and becomes a C# null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Containers recurse per element. Any other IConvertible, such as int, decimal or an enum,
        /// goes through Convert.ToInt64, so decimal 2.7 is written as 3; other types are written as
        /// their ToString text.
        /// </summary>
        static void Write(Utf8JsonWriter _writer, object _value)
        {
            // String and bool are tested before IConvertible, which both implement; otherwise true
            // would be written as the number 1.
            if (_value == null)
                _writer.WriteNullValue();
            else if (_value is string)
                _writer.WriteStringValue((string)_value);
            else if (_value is bool)
                _writer.WriteBooleanValue((bool)_value);
            else if (_value is IDictionary)
            {
                _writer.WriteStartObject();
                foreach (DictionaryEntry e in (IDictionary)_value)
                {
                    // Keys go through ToString, so an int key 5 becomes the property "5".
                    _writer.WritePropertyName(e.Key.ToString());
                    Write(_writer, e.Value);
                }
                _writer.WriteEndObject();
            }
            else if (_value is IList)
            {
                _writer.WriteStartArray();
                foreach (object e in (IList)_value)
                    Write(_writer, e);
                _writer.WriteEndArray();
            }
            else if (_value is float)
                _writer.WriteNumberValue((float)_value);
            else if (_value is double)
                _writer.WriteNumberValue((double)_value);
            else if (_value is IConvertible)
                _writer.WriteNumberValue(Convert.ToInt64(_value));
            else
                _writer.WriteStringValue(_value.ToString());
        }
    }
}
