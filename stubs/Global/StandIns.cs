// Host side of the plug-in stand-ins: puts them back as at start-up for a fresh world.
using Facebook.Unity;
using Firebase.Analytics;
using Firebase.Invites;
using Firebase.Messaging;
using TapjoyUnity;
using UnityEngine.Purchasing;

public static class StandIns
{
    /// <summary>Host hook: the store declines again, the logs are emptied, Tapjoy is disconnected with no balance, Facebook has the account of its token cache (logged out without one) with no user to sign in and no requests, and the old world's subscribers are dropped.</summary>
    public static void Reset()
    {
        UnityPurchasing.PayForTests = false;
        FirebaseAnalytics.Reset();
        FirebaseMessaging.Reset();
        FirebaseInvites.Reset();
        Tapjoy.Reset();
        AudioController.Played.Clear();
        FB.Restore();
        FB.SignInUser = null;
        FB.SignInFriends = new string[0];
        FB.Requests.Clear();
    }
}
