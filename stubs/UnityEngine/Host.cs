// The host's side of the engine stand-in: its settings, the world's objects and the frame loop that the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine stand-in (not part of Unity): settings the engine answers with, a fresh world,
    /// and the frame loop. Engine messages (Awake, Update, OnApplicationPause…) are found by name, private ones included.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pending = new List<Object>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static double clock;

        static Host()
        {
            PlayerPrefsPath = "playerprefs.json";
            Platform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            BundleIdentifier = "com.studio.citybuilder";
        }

        /// <summary>File where PlayerPrefs are kept; default "playerprefs.json" in the current directory.</summary>
        public static string PlayerPrefsPath { get; set; }
        /// <summary>When set (e.g. "http://127.0.0.1:5123"), every WWW request goes through this HTTP proxy.</summary>
        public static string Proxy { get; set; }
        /// <summary>When set, WWW trusts the certificates this authority issued, beside the system's (the stand-in server's).</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 TrustedRoot { get; set; }
        /// <summary>What Application.platform answers; default the desktop player of this machine.</summary>
        public static RuntimePlatform Platform { get; set; }
        /// <summary>What Application.bundleIdentifier answers.</summary>
        public static string BundleIdentifier { get; set; }
        /// <summary>What Input.mousePosition answers (default zero).</summary>
        public static Vector3 MousePosition { get; set; }

        /// <summary>Every live GameObject.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        /// <summary>A fresh world: every object is gone (without messages), Time.time is 0, no coroutines, PlayerPrefs reloaded from PlayerPrefsPath, Random seeded with 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
                foreach (Object o in go.components.Concat(new Object[] { go }))
                    o.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pending.Clear();
            Physics2D.Reset();
            clock = 0;
            Time.time = 0;
            Time.deltaTime = 0;
            PlayerPrefs.Load();
            Random.InitState(0);
        }

        /// <summary>One frame: advances Time, runs Start, the 2D physics, Update, the due coroutines and LateUpdate, then the pending destroys.</summary>
        public static void Frame(float _deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = _deltaTime;
            clock += _deltaTime;
            Time.time = (float)clock;
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (b.running && !b.started)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            }
            Physics2D.Simulate(_deltaTime);
            foreach (MonoBehaviour b in all)
                if (b.running && b.started)
                    Send(b, "Update", null);
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Due)
                    c.Step();
            foreach (MonoBehaviour b in all)
                if (b.running && b.started)
                    Send(b, "LateUpdate", null);
            while (pending.Count > 0)
            {
                Object o = pending[0];
                pending.RemoveAt(0);
                o.DestroyNow();
            }
        }

        /// <summary>Frames of at most _step seconds until _seconds of game time have passed.</summary>
        public static void Run(float _seconds, float _step = 0.1f)
        {
            double end = clock + _seconds;
            while (clock < end - 1e-6)
                Frame((float)Math.Min(_step, end - clock));
        }

        /// <summary>An engine message such as OnApplicationPause(bool) to every running MonoBehaviour that has it.</summary>
        public static void SendMessageToAll(string _message, object _arg)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.running)
                    Send(b, _message, _arg);
        }

        /// <summary>As Unity quits: OnApplicationQuit to all, every object destroyed (OnDisable, OnDestroy), PlayerPrefs written.</summary>
        public static void Quit()
        {
            SendMessageToAll("OnApplicationQuit", null);
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    go.DestroyNow();
            PlayerPrefs.Save();
        }

        /// <summary>Calls the message if the object has it; like Unity, an exception is logged and the frame goes on.</summary>
        internal static void Send(Object _target, string _message, object _arg)
        {
            MethodInfo m = Find(_target.GetType(), _message, _arg != null);
            if (m == null)
                return;
            try
            {
                object r = m.Invoke(_target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { _arg }, null);
                if (r is IEnumerator && _target is MonoBehaviour)
                    ((MonoBehaviour)_target).StartCoroutine((IEnumerator)r);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>The instance method of that name (no parameter, or one when _withArg), the most derived first.</summary>
        internal static MethodInfo Find(Type _type, string _name, bool _withArg)
        {
            string key = _type.AssemblyQualifiedName + ":" + _name + (_withArg ? "(1)" : "");
            MethodInfo m;
            if (messages.TryGetValue(key, out m))
                return m;
            for (Type t = _type; m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == _name && x.GetParameters().Length <= (_withArg ? 1 : 0));
            messages[key] = m;
            return m;
        }
    }
}
