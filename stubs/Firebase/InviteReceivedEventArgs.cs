using System;

namespace Firebase.Invites
{
    public sealed class InviteReceivedEventArgs : System.EventArgs
    {
        public string InvitationId { get { throw null; } }
        public Uri DeepLink { get { throw null; } }
    }
}
