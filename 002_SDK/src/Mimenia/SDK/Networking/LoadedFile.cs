using System.Collections.Generic;

namespace Mimenia.SDK.Networking
{
    /// <summary>
    /// A server's file as its FileLoader keeps it: where it is downloaded from, and whether it is
    /// on disk.
    /// </summary>
    public class LoadedFile
    {
        public string check;
        public string link;
        public string url;
        public string name;
        public string asString;
        public bool fileActual;
        public FileType type;
        public bool loaded;
        internal readonly Dictionary<FileParam, string> values = new Dictionary<FileParam, string>();

        /// <summary>
        /// Forgets the content and its values: the file is downloaded again.
        /// </summary>
        public void Clear()
        {
            loaded = false;
            asString = null;
            values.Clear();
        }

        public void SetValue(FileParam _param, string _value)
        {
            values[_param] = _value;
        }
    }
}
