/*
 * Collects analytics events into numbered pockets stored in PlayerPrefs and posts them to a stats
 * server. FAPocket keeps header fields under PK_n and an event string under PD_n, builds the
 * upload form, and deletes itself when the reply contains "OK". MimeniaAnalytics is a singleton
 * that survives scene loads. It keeps pocket and session counters in PlayerPrefs, reloads recent
 * unsent pockets on Awake, and appends each logged event to the current pocket. Session start,
 * pause, resume and player saves trigger Send, which starts requests and a coroutine that polls
 * them. A new current pocket is created on first use after each reset.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Mimenia.SDK;

public class FAPocket
{
    private string pocket;
    private Dictionary<string, string> header;

    public uint PocketNumber = 0;
    public WWW www;

    /// <summary>
    /// True once the header has been written under PK_. AddHeader then rewrites it, while Save on
    /// its own skips the header and writes only the events.
    /// </summary>
    private bool saved = false;

    public FAPocket(uint pPocketNumber)
    {
        pocket = string.Empty;
        header = new Dictionary<string, string>();
        PocketNumber = pPocketNumber;
        // Restores a stored pocket. An empty or unparsable header leaves it empty and unsaved. A
        // header without a PD_ entry sets pocket to null, so IsEmpty is true.
        if (PlayerPrefs.HasKey("PK_" + PocketNumber.ToString()))
        {
            var packEh = PlayerPrefs.GetString("PK_" + PocketNumber.ToString());
            if (string.IsNullOrEmpty(packEh))
                return;
            var obj = JsonObject.FromJson(packEh);
            if (obj == null)
                return;
            header.Clear();
            foreach (var v in obj)
                header[v.Key] = v.Value.ToString();
            saved = true;
            if (PlayerPrefs.HasKey("PD_" + PocketNumber.ToString()))
            {
                pocket = PlayerPrefs.GetString("PD_" + PocketNumber.ToString());
            }
            else
            {
                pocket = null;
            }
        }
    }

    private void Save()
    {
        if (!saved)
        {
            var obj = new JsonObject();
            foreach (var v in header)
                obj[v.Key] = v.Value;
            PlayerPrefs.SetString("PK_" + PocketNumber.ToString(), obj.ToString());
        }
        // The event string is rewritten on every save. A new pocket's header first reaches
        // PlayerPrefs on its first event.
        PlayerPrefs.SetString("PD_" + PocketNumber.ToString(), pocket);
        PlayerPrefs.Save();
        saved = true;
    }

    public WWWForm form
    {
        get
        {
            // The fixed fields come first, then every header pair; a header key equal to a fixed
            // field name adds a second field with that name.
            var form = new WWWForm();
            form.AddField("BU", CurrentBundle.identifier);
            form.AddField("PL", Mimenia.SDK.Config.BundleManager.platform.ToString());
            form.AddField("ID", Mimenia.SDK.Tools.NativeTools.IMEI);
            form.AddField("VR", CurrentBundle.version);
            form.AddField("RE", CurrentBundle.revision);
            form.AddField("LN", Language.CurrentLanguage.ToString());
            form.AddField("PK", pocket);
            form.AddField("PN", PocketNumber.ToString());
            foreach (var h in header)
            {
                form.AddField(h.Key, h.Value);
            }
            form.AddField("AV", MimeniaAnalytics.PluginVersion);
            return form;
        }
    }

    public void AddHeader(string pKey, string pVal)
    {
        // An empty key is ignored silently, while an empty value is logged and dropped.
        if (string.IsNullOrEmpty(pKey))
            return;
        if (string.IsNullOrEmpty(pVal))
        {
            Debug.LogError("Analytics: Empty value for header " + pKey);
            return;
        }
        header[pKey] = pVal;
        if (saved)
        {
            saved = false;
            Save();
        }
    }

    public void AddEvent(AnalyticsTag pTag, string pVal1 = "", string pVal2 = "")
    {
        var valStr = pVal1;
        if (!string.IsNullOrEmpty(pVal2))
            valStr += "/" + pVal2;
        // Each event is appended as ";time@tag@values". For example, time 1000, tag 5 and values
        // "a", "b" give ";1000@5@a/b", and no values give ";1000@5".
        pocket += ";" + Mimenia.SDK.Tools.Clocks.UnixTime.ToString() + "@" + ((uint)pTag).ToString() + (string.IsNullOrEmpty(valStr) ? string.Empty : "@" + valStr);
        Save();
    }

    public void Destroy()
    {
        MimeniaAnalytics.RemovePocket(this);
        www = null;
        pocket = null;
        header = null;
        PlayerPrefs.DeleteKey("PK_" + PocketNumber.ToString());
        PlayerPrefs.DeleteKey("PD_" + PocketNumber.ToString());
    }

    public void Send()
    {
        // Only one request per pocket can be in flight.
        if (www != null)
            return;
        www = new WWW(MimeniaAnalytics.serverURL, form);
    }

    public bool Sent
    {
        get
        {
            return (www != null);
        }
    }

    public void CheckDone()
    {
        if (www == null)
            return;
        if (!www.isDone)
            return;
        // Any reply containing "OK" counts as success. Otherwise www is cleared, so the pocket
        // becomes Ready again and can be resent.
        if (www.text.Contains("OK"))
        {
            Destroy();
        }
        else
            www = null;
    }

    public bool Ready
    {
        get
        {
            if (www != null)
                return false;
            return !IsEmpty;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return string.IsNullOrEmpty(this.pocket);
        }
    }
}

public class MimeniaAnalytics : MonoBehaviour
{
    #region Static Desccription

    static MimeniaAnalytics instance;

    /// <summary>
    /// Sent with every pocket as the AV field.
    /// </summary>
    public static int PluginVersion = 3;

    static long startSessionTime = 0;
    static List<FAPocket> pockets = new List<FAPocket>();

    static int spoolperiod = 60;
    static float timer = spoolperiod;

    static uint pocketNum = 0;
    /// <summary>
    /// Zero means "not loaded yet", so a stored 0 or an unparsable value is read again on each
    /// access. The setter writes the new value to PlayerPrefs immediately.
    /// </summary>
    static uint PocketNumber
    {
        get
        {
            if (pocketNum == 0)
            {
                if (PlayerPrefs.HasKey("A_PN"))
                {
                    var packEh = PlayerPrefs.GetString("A_PN");
                    if (!uint.TryParse(packEh, out pocketNum))
                        pocketNum = 0;
                }
                else
                    pocketNum = 0;
            }
            return pocketNum;
        }
        set
        {
            pocketNum = value;
            PlayerPrefs.SetString("A_PN", pocketNum.ToString());
            PlayerPrefs.Save();
        }
    }

    static uint sessionNo = 0;
    /// <summary>
    /// Uses the same lazy load and immediate save as PocketNumber, under the key A_SN.
    /// </summary>
    static uint SessionNumber
    {
        get
        {
            if (sessionNo == 0)
            {
                if (PlayerPrefs.HasKey("A_SN"))
                {
                    var packEh = PlayerPrefs.GetString("A_SN");
                    if (!uint.TryParse(packEh, out sessionNo))
                        sessionNo = 0;
                }
                else
                    sessionNo = 0;
            }
            return sessionNo;
        }
        set
        {
            sessionNo = value;
            PlayerPrefs.SetString("A_SN", sessionNo.ToString());
            PlayerPrefs.Save();
        }
    }

    static FAPocket _curPocket = null;
    /// <summary>
    /// Reading this property creates a pocket when none exists, including reads made only for
    /// comparison, such as in RemovePocket and Send.
    /// </summary>
    static FAPocket CurrentPocket
    {
        get
        {
            if (_curPocket == null)
            {
                // The counter is incremented and saved before the pocket is built. For example, a
                // stored 7 gives pocket 8.
                var nP = ++PocketNumber;
                _curPocket = new FAPocket(nP);
                _curPocket.AddHeader("SN", SessionNumber.ToString());
                pockets.Add(_curPocket);
            }
            return _curPocket;
        }
        set
        {
            _curPocket = value;
        }
    }

    public static readonly string serverURL = "https://stats.example/analytics3/";

    #endregion

    #region Static Options

    public static void RemovePocket(FAPocket pPocket)
    {
        pockets.Remove(pPocket);
        if (CurrentPocket == pPocket)
            CurrentPocket = null;
    }

    /// <summary>
    /// Only the first instance is kept; duplicates destroy themselves. SessionNumber is incremented
    /// before Log, so the pocket created for LOADING_BEGIN carries the new session number.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            LoadStoredEvents();

            CurrentPocket = null;
            SessionNumber++;

            Log(AnalyticsTag.LOADING_BEGIN);
        }
        else
        {
            Destroy(gameObject);
        }

    }

    void OnDestroy()
    {
        // A startSessionTime above 1 means StartSesstion has run.
        if (startSessionTime > 1 && instance == this)
            EndSession();
    }

    void OnApplicationPause(bool isPaused)
    {
        if (startSessionTime < 1 || instance == null || instance != this)
            return;
        if (isPaused)
        {
            EndSession(true);
        }
        else
        {
            StartSesstion(true);
        }
    }

    /// <summary>
    /// Scans at most the 11 highest pocket numbers. For example, 25 checks 15 to 25, and 4 checks 0
    /// to 4. Only pockets with stored events are kept.
    /// </summary>
    static void LoadStoredEvents()
    {
        var nP = PocketNumber;
        if (nP > 0)
        {
            uint sN = nP > 10 ? nP - 10 : 0;
            for (uint i = sN; i <= nP; i++)
            {
                if (PlayerPrefs.HasKey("PD_" + i))
                {
                    var pocket = new FAPocket(i);
                    if (!pocket.IsEmpty)
                        pockets.Add(pocket);
                }
            }
        }
    }

    public static void OnPlayerLoaded()
    {
        // Later player saves close the current pocket and send the oldest one.
        Player.OnSaved += OnPlayerSaved;

        StartSesstion();
        Send(true);
    }

    static void OnPlayerSaved(Player pPlayer)
    {
        CurrentPocket = null;
        Send();
    }


    string CurrentExp()
    {
        if (Player.Current != null)
            return Player.Current.Items.Experience.Count.ToString();
        return string.Empty;
    }

    /// <summary>
    /// Start Sesstion
    /// </summary>
    public static void StartSesstion(bool isContinue = false)
    {
        if (isContinue)
        {
            // The gap is measured from session start, not from the pause. A session begun at 1000
            // and resumed at 1400 opens a new session with a new pocket. A negative gap, for
            // example after a clock change, does the same.
            var diff = Mimenia.SDK.Tools.Clocks.UnixTime - startSessionTime;
            if (diff > 300 || diff < 0)
            {
                CurrentPocket = null;
                SessionNumber++;
                StartSesstion();
            }
            else
            {
                Log(AnalyticsTag.SESSION_CONTINUE, instance.CurrentExp());
            }
        }
        else
        {
            startSessionTime = Mimenia.SDK.Tools.Clocks.UnixTime;
            Log(AnalyticsTag.SESSION_BEGIN, instance.CurrentExp());
            // The serialized items have spaces, tabs and line breaks removed before being stored
            // as a header value.
            CurrentPocket.AddHeader("IT", Player.Current.Items.Serialize().ToString().Replace(" ", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty));
            CurrentPocket.AddHeader("VI", Mimenia.SDK.Tools.NativeTools.InstallerId);
            CurrentPocket.AddHeader("LV", Player.Current.level.ToString());

            if (!string.IsNullOrEmpty(Mimenia.SDK.SocialPlatforms.SocialManager.id))
            {
                CurrentPocket.AddHeader("FB", Mimenia.SDK.SocialPlatforms.SocialManager.id);
                if (Mimenia.SDK.SocialPlatforms.SocialManager.player != null)
                {
                    if (!string.IsNullOrEmpty(Mimenia.SDK.SocialPlatforms.SocialManager.player.gender))
                        CurrentPocket.AddHeader("US", Mimenia.SDK.SocialPlatforms.SocialManager.player.gender);
                    if (!string.IsNullOrEmpty(Mimenia.SDK.SocialPlatforms.SocialManager.player.bdate))
                        CurrentPocket.AddHeader("UD", Mimenia.SDK.SocialPlatforms.SocialManager.player.bdate);
                }
            }

            // Sends older pockets only when more than the current one exists.
            if (pockets.Count > 1)
                Send(true);
        }
    }

    /// <summary>
    /// End Session
    /// </summary>
    void EndSession(bool isContinue = false)
    {
        if (isContinue)
            Log(AnalyticsTag.SESSION_PAUSED, CurrentExp());
        else
            Log(AnalyticsTag.SESSION_END, CurrentExp());
        Send();
    }

    /// <summary>
    /// Send Data
    /// </summary>
    static void Send(bool sendAll = false)
    {
        // Any earlier SaveChecker is stopped and restarted, and the spool timer is reset. An
        // inactive object sends nothing.
        instance.StopAllCoroutines();
        if (!instance.gameObject.activeSelf)
            return;
        instance.StartCoroutine(SaveChecker());
        timer = spoolperiod;
        for (int i = 0; i < pockets.Count; i++)
        {
            var pocket = pockets[i];
            // With sendAll, the loop goes through pockets in order up to the current one. Without
            // it, only the first pocket is handled, because of the break at the end of the loop.
            if (sendAll && pocket == CurrentPocket)
                break;
            if (pocket.Ready)
            {
                // A current pocket being sent is detached, so later events go to a new pocket.
                if (pocket.Equals(CurrentPocket))
                    CurrentPocket = null;
                pocket.Send();
            }
            else if (pocket != CurrentPocket && pocket.IsEmpty)
            {
                RemovePocket(pocket);
                pocket.Destroy();
                // Steps back because the removal shifted the next pocket into this index.
                i--;
            }
            if (!sendAll)
                break;
        }
    }

    /// <summary>
    /// Waits half a second, then polls every second while any pocket has a request in flight. It
    /// walks backward because CheckDone can remove a pocket from the list.
    /// </summary>
    static IEnumerator SaveChecker()
    {
        yield return new WaitForSeconds(0.5f);
        var anysent = true;
        while (anysent)
        {
            anysent = false;
            for (int i = pockets.Count - 1; i >= 0; i--)
            {
                if (pockets[i] != null && pockets[i].Sent)
                {
                    pockets[i].CheckDone();
                    anysent = true;
                }
            }
            yield return new WaitForSeconds(1f);
        }
        yield return null;
    }

    /// <summary>
    /// Log the specified action
    /// </summary>
    /// <param name="pTag">P tag.</param>
    public static void Log(AnalyticsTag pTag, int pVal1)
    {
        Log(pTag, pVal1.ToString());
    }

    /// <summary>
    /// Log the specified action, val1 and val2.
    /// </summary>
    /// <param name="pTag">P tag.</param>
    /// <param name="pVal1">P val1.</param>
    /// <param name="pVal2">P val2.</param>
    public static void Log(AnalyticsTag pTag, string pVal1, int pVal2)
    {
        Log(pTag, pVal1, pVal2.ToString());
    }

    /// <summary>
    /// Log the specified action, val1 and val2.
    /// </summary>
    /// <param name="pTag">P tag.</param>
    /// <param name="pVal1">P val1.</param>
    /// <param name="pVal2">P val2.</param>
    public static void Log(AnalyticsTag pTag, string pVal1 = "", string pVal2 = "")
    {
        // Creates a new current pocket if none exists, then appends the event and saves it.
        CurrentPocket.AddEvent(pTag, pVal1, pVal2);
    }
    #endregion


}
