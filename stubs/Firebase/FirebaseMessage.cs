namespace Firebase.Messaging
{
    public sealed class FirebaseMessage
    {
        public string From { get { throw null; } }
        public FirebaseNotification Notification { get { throw null; } }
    }
}
