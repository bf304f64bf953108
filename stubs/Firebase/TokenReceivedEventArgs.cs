using System;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : System.EventArgs
    {
        public string Token { get { throw null; } }
    }
}
