namespace Firebase.Messaging
{
    public sealed class FirebaseNotification
    {
        public string Body { get { throw null; } }
    }
}
