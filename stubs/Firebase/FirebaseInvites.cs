using System;
using System.Threading.Tasks;

namespace Firebase.Invites
{
    public static class FirebaseInvites
    {
        public static event EventHandler<InviteReceivedEventArgs> InviteReceived;
        public static event EventHandler<EventArgs> InviteNotReceived;
        public static event EventHandler<InviteErrorReceivedEventArgs> ErrorReceived;
        public static Task ConvertInvitationAsync(string invitationId) { throw null; }
    }
}
