using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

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
