using System;
using System.Collections.Generic;

namespace Mimenia.SDK.SocialPlatforms
{
    public class SocialManager
    {
        public static string id { get { throw null; } }
        public static SocialManager.SocialUser player { get { throw null; } }
        public static bool facebookLoggedIn { get { throw null; } }
        public static List<SocialManager.SocialData> friends { get { throw null; } }
        public static void FacebookLogin(Action onDone) { throw null; }
        public static void FacebookLogout() { throw null; }
        public static void AppRequest() { throw null; }
        public class SocialData
        {
        }
        public class SocialUser
        {
            public string gender;
            public string bdate;
        }
    }
}
