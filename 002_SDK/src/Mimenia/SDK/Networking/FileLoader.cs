using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Mimenia.SDK.Networking
{
    /// <summary>
    /// A server's files, downloaded from its address plus their url into a cache folder of the
    /// loader's name; a file is loaded while it is on disk there.
    /// </summary>
    public class FileLoader
    {
        readonly string folder;
        readonly MonoBehaviour owner;
        readonly string baseUrl;

        public List<LoadedFile> files = new List<LoadedFile>();

        public FileLoader(string _name, MonoBehaviour _owner, string _baseUrl)
        {
            folder = Path.Combine(Application.temporaryCachePath, _name);
            owner = _owner;
            baseUrl = _baseUrl;
        }

        /// <summary>
        /// The file of that name and type; a new one when there is none.
        /// </summary>
        public LoadedFile getFile(string _name, FileType _type)
        {
            foreach (LoadedFile file in files)
            {
                if (file.name == _name && file.type == _type)
                    return file;
            }
            LoadedFile created = new LoadedFile();
            created.name = _name;
            created.type = _type;
            files.Add(created);
            return created;
        }

        /// <summary>
        /// Marks every file not actual, until the server's list names it again.
        /// </summary>
        public void Actualize()
        {
            foreach (LoadedFile file in files)
                file.fileActual = false;
        }

        /// <summary>
        /// Drops the files that are not actual, with what is on disk of them.
        /// </summary>
        public void DelNonActual()
        {
            foreach (LoadedFile file in files.ToArray())
            {
                if (file.fileActual)
                    continue;
                files.Remove(file);
                if (File.Exists(PathOf(file)))
                    File.Delete(PathOf(file));
            }
        }

        /// <summary>
        /// Downloads each file with a url that is not loaded yet, one after another; then calls
        /// back with true.
        /// </summary>
        public void UpdateFiles(Action<bool> _onUpdated)
        {
            owner.StartCoroutine(Download(_onUpdated));
        }

        IEnumerator Download(Action<bool> _onUpdated)
        {
            foreach (LoadedFile file in files.ToArray())
            {
                if (file.loaded || string.IsNullOrEmpty(file.url))
                    continue;
                WWW www = new WWW(baseUrl + file.url);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                {
                    Directory.CreateDirectory(folder);
                    File.WriteAllBytes(PathOf(file), www.bytes);
                    file.loaded = true;
                }
                else
                {
                    Debug.LogError("FileLoader: " + file.url + " not loaded: " + www.error);
                }
            }
            _onUpdated.Execute(true);
        }

        string PathOf(LoadedFile _file)
        {
            return Path.Combine(folder, _file.name);
        }

        /// <summary>
        /// The list of files as JSON text.
        /// </summary>
        public string Serialize()
        {
            JsonArray list = new JsonArray();
            foreach (LoadedFile file in files)
            {
                JsonObject values = new JsonObject();
                foreach (var v in file.values)
                    values[v.Key.ToString()] = v.Value;
                list.Add(new JsonObject { { "name", file.name }, { "type", (int)file.type }, { "check", file.check }, { "link", file.link }, { "url", file.url }, { "values", values } });
            }
            return list.ToJson();
        }

        /// <summary>
        /// The list of files from Serialize's text; a file counts as loaded if it is still on disk.
        /// </summary>
        public void Deserialize(string _data)
        {
            files.Clear();
            JsonArray list = JsonArray.FromJson(_data);
            if (list == null)
                return;
            foreach (JsonObject data in list)
            {
                LoadedFile file = getFile(data.Get<string>("name"), data.Get<FileType>("type"));
                file.check = data.Get<string>("check");
                file.link = data.Get<string>("link");
                file.url = data.Get<string>("url");
                foreach (var v in data.GetForced<JsonObject>("values"))
                    file.SetValue((FileParam)Enum.Parse(typeof(FileParam), v.Key), (string)v.Value);
                file.loaded = !string.IsNullOrEmpty(file.url) && File.Exists(PathOf(file));
            }
        }
    }
}
