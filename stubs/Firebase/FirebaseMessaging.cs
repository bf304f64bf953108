// Stands in for Firebase Cloud Messaging: a registration token for each subscriber, push messages raised by the host.
using System;

namespace Firebase.Messaging
{
    public sealed class FirebaseNotification
    {
        public string Body { get; internal set; }
    }

    public sealed class FirebaseMessage
    {
        public string From { get; internal set; }
        public FirebaseNotification Notification { get; internal set; }
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; internal set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; internal set; }
    }

    public static class FirebaseMessaging
    {
        /// <summary>This device's registration token.</summary>
        public static readonly string Token = Guid.NewGuid().ToString("N");

        /// <summary>The token never changes, so a subscriber is given it once, at once (as the SDK does once registered).</summary>
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            add
            {
                value(null, new TokenReceivedEventArgs { Token = Token });
            }
            remove
            {
            }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        internal static void Reset()
        {
            MessageReceived = null;
        }

        /// <summary>Host hook: a push message arrives from the sender with the notification's text, or with data alone (no notification) when there is no text.</summary>
        public static void Receive(string _from, string _body)
        {
            if (MessageReceived != null)
                MessageReceived(null, new MessageReceivedEventArgs
                {
                    Message = new FirebaseMessage { From = _from, Notification = string.IsNullOrEmpty(_body) ? null : new FirebaseNotification { Body = _body } }
                });
        }
    }
}
