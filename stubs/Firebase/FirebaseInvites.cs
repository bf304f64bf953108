// Stands in for Firebase Invites: no invite at start-up, invites (and deep links) raised by the host.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Invites
{
    public sealed class InviteReceivedEventArgs : EventArgs
    {
        public string InvitationId { get; internal set; }
        public Uri DeepLink { get; internal set; }
    }

    public sealed class InviteErrorReceivedEventArgs : EventArgs
    {
        public string ErrorMessage { get; internal set; }
    }

    public static class FirebaseInvites
    {
        public static event EventHandler<InviteReceivedEventArgs> InviteReceived;
        public static event EventHandler<InviteErrorReceivedEventArgs> ErrorReceived;

        /// <summary>The app was not started from an invite: a subscriber hears so at once (invites come later by Receive).</summary>
        public static event EventHandler<EventArgs> InviteNotReceived
        {
            add
            {
                value(null, EventArgs.Empty);
            }
            remove
            {
            }
        }

        internal static void Reset()
        {
            InviteReceived = null;
            ErrorReceived = null;
        }

        public static Task ConvertInvitationAsync(string invitationId)
        {
            Debug.Log("Firebase Invites: converted " + invitationId);
            return Task.CompletedTask;
        }

        /// <summary>Host hook: the app is opened from an invite; the deep link is optional (null or empty for none).</summary>
        public static void Receive(string _invitationId, string _deepLink)
        {
            Uri link = null;
            if (!string.IsNullOrEmpty(_deepLink) && !Uri.TryCreate(_deepLink, UriKind.Absolute, out link))
            {
                if (ErrorReceived != null)
                    ErrorReceived(null, new InviteErrorReceivedEventArgs { ErrorMessage = "Invalid deep link: " + _deepLink });
                return;
            }
            if (InviteReceived != null)
                InviteReceived(null, new InviteReceivedEventArgs { InvitationId = _invitationId, DeepLink = link });
        }
    }
}
