using System;

namespace Firebase.Invites
{
    public sealed class InviteErrorReceivedEventArgs : System.EventArgs
    {
        public string ErrorMessage { get { throw null; } }
    }
}
