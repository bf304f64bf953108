/*
 * Runs a singleton that reports app events to a banner server and rebuilds the banner list from
 * its reply. Events collect in a static dictionary, and Update sends them after a quiet period,
 * while a click is sent at once. A successful reply longer than five characters is taken as a
 * tab-separated config whose rows describe banner pictures. Those rows update the FileLoader's
 * cached files, pictures are downloaded, and CheckChangesWhenLoaded copies the loaded pictures
 * into the banner list, raises Updated and saves the file list to PlayerPrefs. Awake restores that
 * saved list first and then queues either a first-launch or a login event.
 */
using System;
using System.Collections.Generic;

using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.Tools;

using UnityEngine;
namespace Mimenia.SDK.BannerRouter
{
    public class BannerRouter : MonoBehaviour
    {
		/// <summary>
		/// Seconds of quiet after the last SetEvent before Update sends the queued events.
		/// </summary>
		static readonly float waitTimeDef = 10;

		/// <summary>
		/// The first Awake claims this; any later copy destroys its own GameObject.
		/// </summary>
		public static BannerRouter instance;
        
        /// <summary>
        /// Built in Awake from the configured server URL, the platform name and the bundle
        /// identifier; makeRequest posts to it.
        /// </summary>
        static string serverAddress = string.Empty;
        
        FileLoader files;
        LoadedFile config;

        /// <summary>
        /// Raised with true whenever the banner list gains or loses entries.
        /// </summary>
        public static System.Action<bool> Updated;

        public static List<LoadedFile> banners
        {
            get
            {
                if (instance == null)
                {
                    return null;
                }
                else
                {
                    // Returns null before any instance exists. An empty list triggers a resync
                    // from the loader's files, which also saves them, before the list is returned.
                    if (instance._banners == null || instance._banners.Count < 1) instance.CheckChangesWhenLoaded(true);
                    return instance._banners;
                }
            }
        }

        /// <summary>
        /// Records a CLICK carrying the banner's checksum, which SetEvent sends at once, and then
        /// opens the banner link.
        /// </summary>
        public static void click(LoadedFile pFile)
        {
            SetEvent(RouterEvent.CLICK, pFile.check);
            NativeTools.OpenURL(pFile.link);
        }

        /// <summary>
        /// Pending events, one value per event type because keys are unique, encoded by
        /// StringEvents when a request is built.
        /// </summary>
        static Dictionary<RouterEvent, string> _events = new Dictionary<RouterEvent, string>();
        /// <summary>
        /// Snapshot of the events carried by the request in www, so that on success Update removes
        /// only those.
        /// </summary>
        static Dictionary<RouterEvent, string> _sent = new Dictionary<RouterEvent, string>();
        /// <summary>
        /// Countdown in seconds that Update decrements; each SetEvent puts it back to 10.
        /// </summary>
        static float waitTime = waitTimeDef;


        WWW www;

        /// <summary>
        /// Does nothing before an instance exists. NONE flushes the queue if it is not empty, CLICK
        /// queues and then flushes, and every other event only queues until Update's timer runs
        /// out.
        /// </summary>
        public static void SetEvent(RouterEvent pEvent, string pValue = "")
        {
            if (instance == null) return;

            waitTime = waitTimeDef;

            if (pEvent == RouterEvent.NONE)
            {
                if (_events.Count > 0)
                {
                    makeRequest();
                    // StringEvents was already read while makeRequest built the form, so clearing
                    // here does not drop anything from that request.
                    _events.Clear();
                }
            }
            else if (pEvent == RouterEvent.CLICK)
            {
                _events.Replace(pEvent, pValue);
                // The returned WWW is not stored in www, so Update never reads this reply or
                // matches it against _sent.
                makeRequest();
                _events.Clear();
            }
            else
            {
                _events.Replace(pEvent, pValue);
            }
        }

        private void Awake()
        {
            #region filesloading
            if (instance == null)
            {
                instance = this;

                serverAddress = BannerRouterConfig.serverURL + BundleManager.platform.ToString() + "/" + CurrentBundle.identifier + "/index2.php";
                // The loader must exist before Deserialize, which fills it with the saved file
                // list.
                files = new FileLoader("twist", this, BannerRouterConfig.serverURL);
            }
            else
            {
                Destroy(gameObject);
                return;
            }
            #endregion

            // Runs before the event choice below because it sets isFirstLoad.
            Deserialize();
            config = files.getFile("config", FileType.SETTINGS);

            // No saved banner data means this is the first launch, so FIRST is queued instead of
            // LOGIN.
            if (isFirstLoad)
            {
                SetEvent(RouterEvent.FIRST, string.Empty);
            }
            else
            {
                SetEvent(RouterEvent.LOGIN, string.Empty);
            }
        }

        private void OnDisable()
        {
            // Sends whatever is still queued when the router is disabled.
            SetEvent(RouterEvent.NONE);
        }

        /// <summary>
        /// Maps header names to fields by trimmed, lower-case match, so "Name " and "name" are the
        /// same, and unknown columns are ignored. A row whose cell count differs from the header is
        /// dropped, and it is logged only if some cell is non-empty, so blank lines pass silently.
        /// Trimming also removes a trailing carriage return from CRLF text.
        /// </summary>
        void prepareFiled(string[] columns, string[] data)
        {
            string name = string.Empty;
            string check = string.Empty;
            string link = string.Empty;
            string art = string.Empty;
            string perc = string.Empty;

            if (columns != null && data != null && columns.Length == data.Length)
            {
                for (int i = 0; i < columns.Length; i++)
                {
                    switch (columns[i].Trim().ToLower())
                    {
                        case "name":
                            name = data[i].Trim();
                            break;
                        case "checksum":
                            check = data[i].Trim();
                            break;
                        case "link":
                            link = data[i].Trim();
                            break;
                        case "art":
                            art = data[i].Trim();
                            break;
                        case "perc":
                            perc = data[i].Trim();
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (data != null && data.Length > 0)
            {
                string err = string.Empty;
                bool error = false;
                foreach (var v in data)
                {
                    err = err + v + "|";
                    if (!string.IsNullOrEmpty(v)) error = true;
                }

                if (error) Debug.LogError("error parcing " + err);
                return;
            }
            else
            {
                return;
            }

            // name, checksum, link and art are all required; perc is optional.
            if (string.IsNullOrEmpty(name)) return;
            if (string.IsNullOrEmpty(check)) return;
            if (string.IsNullOrEmpty(link)) return;
            if (string.IsNullOrEmpty(art)) return;

            // Files are keyed by checksum. When the stored checksum differs, as with a new entry,
            // the file is reset and pointed at the art URL; a matching checksum keeps the cached
            // picture.
            var file = files.getFile(check, FileType.PICTURE);
            if (file.check != check)
            {
                file.Clear();
                file.url = art;
            }

            file.name = check;
            file.link = link;
            file.check = check;
            // The row's name is stored as TYPE and perc as PLACE; the file's own name becomes the
            // checksum.
            file.SetValue(FileParam.TYPE, name);
            if (!string.IsNullOrEmpty(perc)) file.SetValue(FileParam.PLACE, perc);
            // Marks the file as listed in the current config.
            file.fileActual = true;
        }

        void WhenConfigFileLoaded()
        {
            files.Actualize();

            // The first row is the header; every later row is split on tabs and passed to
            // prepareFiled against it. For example, header "Name\tChecksum\tLink\tArt" with row
            // "A\tx1\tL\tpic" gives name A, check x1, link L, art pic.
            string[] rows = config.asString.Split('\n');
            string[] columns = null;
            foreach (var row in rows)
            {
                string[] data = row.Split('\t');
                if (columns == null)
                {
                    columns = data;
                }
                else
                {
                    prepareFiled(columns, data);
                }
            }

            files.DelNonActual();
            // UpdateFiles takes CheckChangesWhenLoaded as its callback, and the direct call after
            // it syncs pictures that are already loaded.
            files.UpdateFiles(CheckChangesWhenLoaded);
            CheckChangesWhenLoaded(false);
        }

        /// <summary>
        /// Drops banners no longer among the loader's files, adds loaded pictures that are not yet
        /// listed, raises Updated only if something changed, and saves every time.
        /// </summary>
        void CheckChangesWhenLoaded(bool isFinished)
        {
            // Banners whose files the refreshed config dropped go too.
            bool changed = _banners.RemoveAll(f => !files.files.Contains(f)) > 0;
            foreach(var file in files.files)
            {
                if(file.type == FileType.PICTURE && file.loaded && !_banners.Contains(file))
                {
                    _banners.Add(file);
                    changed = true;
                }
            }

            if (changed && Updated != null) Updated(true);
            
            Serialize();
        }

        /// <summary>
        /// Set by Deserialize: true when PlayerPrefs holds no saved data.
        /// </summary>
        bool isFirstLoad = true;

        private List<LoadedFile> _banners = new List<LoadedFile>();

        /// <summary>
        /// Stores the loader's file list under "list" as JSON in the "twist" PlayerPrefs key, the
        /// same key Deserialize reads.
        /// </summary>
        void Serialize()
        {
            var jo = new JsonObject();
            jo["list"] = files.Serialize();

            PlayerPrefs.SetString("twist", jo.ToJson());
        }

        void Deserialize()
        {
            string serialized = PlayerPrefs.HasKey("twist") ? PlayerPrefs.GetString("twist") : string.Empty;
            // A missing key and an empty value both count as a first launch.
            isFirstLoad = string.IsNullOrEmpty(serialized);
            if (!string.IsNullOrEmpty(serialized))
            {
                var jo = JsonObject.FromJson(serialized);
                if (jo != null && jo.ContainsKey("list"))
                {
                    files.Deserialize(jo["list"].ToString());
                }
            }
        }

        /// <summary>
        /// Encodes each event as its enum number, '|', its value and '^'. For example, entries 2
        /// with "" and 5 with "x1" give "2|^5|x1^", in dictionary enumeration order.
        /// </summary>
        static string StringEvents
        {
            get
            {
                string res = string.Empty;
                foreach (var pair in _events)
                {
                    res += (int)pair.Key + "|" + pair.Value + "^";
                }

                return res;
            }
        }

        /// <summary>
        /// Posts the device id, the encoded events, the lower-case language, the version and, when
        /// present, the social id. The WWW starts the request as soon as it is constructed.
        /// </summary>
        static WWW makeRequest()
        {
            var form = new WWWForm();
            form.AddField("udid", SystemInfo.deviceUniqueIdentifier);
            form.AddField("event", StringEvents);
            form.AddField("lang", Language.CurrentLanguage.ToString().ToLower());
            form.AddField("ver", CurrentBundle.version.ToString());
            if (!string.IsNullOrEmpty(SocialManager.id))
                form.AddField("fbid", SocialManager.id);

            WWW loader = new WWW(serverAddress, form);
            return loader;
        }

        void Update()
        {
            if (www != null)
            {
                if (www.isDone)
                {
                    // Only a successful reply removes events. After an error they stay in _events
                    // and go out with the next request.
                    if (string.IsNullOrEmpty(www.error))
                    {
                        // Only the events it carried; those set while it ran wait for the next.
                        foreach (var pair in _sent)
                            if (_events.ContainsKey(pair.Key) && _events[pair.Key] == pair.Value)
                                _events.Remove(pair.Key);
                        // Replies of five characters or fewer are not treated as config.
                        if (!string.IsNullOrEmpty(www.text) && www.text.Length > 5)
                        {
                            instance.config.asString = www.text;

                            instance.WhenConfigFileLoaded();
                        }
                    }
                    // Cleared after completion whether or not it failed, so a new request can
                    // start.
                    www = null;
                }
            }

            if (waitTime > 0)
            {
                waitTime -= Time.deltaTime;
            }
            else
            {
                // The value 999 parks the timer until the next SetEvent resets it. If a request is
                // still running, the send is retried one second later.
                waitTime = 999;
                if (_events.Count > 0)
                {
                    if (www == null)
                    {
                        
                        www = makeRequest();
                        // The snapshot is taken right after the form is built, so it matches
                        // exactly what was sent.
                        _sent = new Dictionary<RouterEvent, string>(_events);
                    }
                    else
                    {
                        waitTime = 1;
                    }
                }
            }
        }
    }
}
