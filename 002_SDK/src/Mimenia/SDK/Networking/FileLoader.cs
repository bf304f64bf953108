using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.Networking
{
    public class FileLoader
    {
        public FileLoader(string name, MonoBehaviour owner, string baseUrl) { }
        public List<LoadedFile> files;
        public LoadedFile getFile(string name, FileType type) { throw new NotImplementedException(); }
        public void Actualize() { throw new NotImplementedException(); }
        public void DelNonActual() { throw new NotImplementedException(); }
        public void UpdateFiles(Action<bool> onUpdated) { throw new NotImplementedException(); }
        public string Serialize() { throw new NotImplementedException(); }
        public void Deserialize(string data) { throw new NotImplementedException(); }
    }
}
