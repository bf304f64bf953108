using System;
using System.IO;

namespace Mimenia.SDK.Data
{
    /// <summary>
    /// The game's data files (databases, texts) that Unity would keep as assets.
    /// </summary>
    public static class GameData
    {
        /// <summary>
        /// Folder of the data files; the "data" folder beside the program unless the host says
        /// otherwise.
        /// </summary>
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "data");

        /// <summary>
        /// Text of a data file, null when there is no such file.
        /// </summary>
        public static string ReadText(string _fileName)
        {
            string path = Path.Combine(Folder, _fileName);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public static JsonObject Read(string _fileName)
        {
            string text = ReadText(_fileName);
            return text == null ? null : JsonObject.FromJson(text);
        }
    }
}
