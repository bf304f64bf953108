using System;

namespace Mimenia.SDK.Networking
{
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
        public void Clear() { throw new NotImplementedException(); }
        public void SetValue(FileParam param, string value) { throw new NotImplementedException(); }
    }
}
