using System;
using System.Collections.Generic;
using Facebook.Unity;

namespace Mimenia.SDK.SocialPlatforms
{
    /// <summary>
    /// The player's Facebook account: sign-in, id and profile.
    /// </summary>
    public class SocialManager
    {
        static SocialUser user;

        /// <summary>
        /// Facebook user id, null when not logged in.
        /// </summary>
        public static string id { get { return FB.IsLoggedIn ? FB.UserId : null; } }

        /// <summary>
        /// Profile of the logged-in user (its fields empty when not shared), null when not logged
        /// in.
        /// </summary>
        public static SocialManager.SocialUser player { get { return FB.IsLoggedIn ? user : null; } }

        public static bool facebookLoggedIn { get { return FB.IsLoggedIn; } }

        /// <summary>
        /// The logged-in user's friends who play the game.
        /// </summary>
        public static List<SocialManager.SocialData> friends
        {
            get
            {
                List<SocialData> list = new List<SocialData>();
                foreach (string friendId in FB.Friends)
                    list.Add(new SocialData());
                return list;
            }
        }

        /// <summary>
        /// Signs in; onDone runs once logged in.
        /// </summary>
        public static void FacebookLogin(Action onDone)
        {
            FB.LogIn(_success =>
            {
                if (!_success)
                    return;
                user = new SocialUser();
                onDone.Execute();
            });
        }

        public static void FacebookLogout()
        {
            FB.LogOut();
        }

        /// <summary>
        /// Invites the user's friends to the game.
        /// </summary>
        public static void AppRequest()
        {
            FB.AppRequest(Language.Get("FB_QUEST_3"));
        }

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
