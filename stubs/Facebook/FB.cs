// Stands in for the Facebook SDK for Unity: a sign-in logs in the user that the host names, with that user's friends, else it is cancelled; app requests are kept.
// The signed-in account is kept, as the SDK's token cache, beside the PlayerPrefs file until a logout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        /// <summary>
        /// Host setting: the user id a sign-in logs in; null or empty cancels every sign-in.
        /// </summary>
        public static string SignInUser;

        /// <summary>
        /// Host setting: the friend ids of that user (who play the game).
        /// </summary>
        public static string[] SignInFriends = new string[0];

        /// <summary>
        /// The app requests sent (their messages), as the service would have delivered them (not part of the SDK).
        /// </summary>
        public static readonly List<string> Requests = new List<string>();

        static string userId;
        static string[] friends = new string[0];

        public static bool IsLoggedIn { get { return userId != null; } }

        static string TokenCache { get { return UnityEngine.Host.PlayerPrefsPath + ".facebook"; } }

        public static string UserId { get { return userId; } }

        /// <summary>
        /// The logged-in user's friends who play; none when logged out.
        /// </summary>
        public static string[] Friends { get { return friends; } }

        /// <summary>
        /// Signs in the host's user; the callback gets whether it succeeded.
        /// </summary>
        public static void LogIn(Action<bool> _onResult)
        {
            if (!string.IsNullOrEmpty(SignInUser))
            {
                userId = SignInUser;
                friends = SignInFriends;
                File.WriteAllText(TokenCache, string.Join(" ", new[] { userId }.Concat(friends)));
            }
            _onResult(IsLoggedIn);
        }

        public static void LogOut()
        {
            userId = null;
            friends = new string[0];
            File.Delete(TokenCache);
        }

        /// <summary>
        /// Host hook: the account of the token cache beside the PlayerPrefs file, as at start-up; logged out without one.
        /// </summary>
        public static void Restore()
        {
            string[] ids = File.Exists(TokenCache) ? File.ReadAllText(TokenCache).Split(' ') : new string[0];
            userId = ids.FirstOrDefault();
            friends = ids.Skip(1).ToArray();
        }

        /// <summary>
        /// Sends the logged-in user's request to their friends.
        /// </summary>
        public static void AppRequest(string _message)
        {
            if (IsLoggedIn)
                Requests.Add(_message);
        }
    }
}
