// Stands in for the Facebook SDK for Unity: a sign-in logs in the user that the host names, else it is cancelled.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        /// <summary>
        /// Host setting: the user id a sign-in logs in; null or empty cancels every sign-in.
        /// </summary>
        public static string SignInUser;

        static string userId;

        public static bool IsLoggedIn { get { return userId != null; } }

        public static string UserId { get { return userId; } }

        /// <summary>
        /// Signs in the host's user; the callback gets whether it succeeded.
        /// </summary>
        public static void LogIn(Action<bool> _onResult)
        {
            if (!string.IsNullOrEmpty(SignInUser))
                userId = SignInUser;
            _onResult(IsLoggedIn);
        }

        public static void LogOut()
        {
            userId = null;
        }
    }
}
