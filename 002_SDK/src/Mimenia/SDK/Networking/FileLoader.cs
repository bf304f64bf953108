using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Networking
{
    public class FileLoader
    {
        public FileLoader(string name, MonoBehaviour owner, string baseUrl) { }
        public List<LoadedFile> files;
        public LoadedFile getFile(string name, FileType type) { throw null; }
        public void Actualize() { throw null; }
        public void DelNonActual() { throw null; }
        public void UpdateFiles(Action<bool> onUpdated) { throw null; }
        public string Serialize() { throw null; }
        public void Deserialize(string data) { throw null; }
    }
}
