/*
 * Re-indents JSON text. It parses the string into a JsonDocument, writes the document through an
 * indented Utf8JsonWriter into memory and decodes the UTF-8 bytes; invalid JSON makes Parse throw.
 */
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Mimenia.SDK
{
    public static class JsonFormatter
    {
        /// <summary>
        /// Relaxed escaping writes non-ASCII and HTML-sensitive characters as they are, so the
        /// printout stays readable.
        /// </summary>
        static readonly JsonWriterOptions writerOptions = new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>
        /// The JSON text indented; null for null.
        /// </summary>
        public static string prettyPrint(string _json)
        {
            if (_json == null)
                return null;
            using (JsonDocument doc = JsonDocument.Parse(_json))
            using (MemoryStream stream = new MemoryStream())
            {
                // The writer is disposed before ToArray, which flushes its buffered output into
                // the stream.
                using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, writerOptions))
                {
                    doc.WriteTo(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
