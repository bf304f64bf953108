using System;

namespace Firebase.Messaging
{
    public sealed class MessageReceivedEventArgs : System.EventArgs
    {
        public FirebaseMessage Message { get { throw null; } }
    }
}
