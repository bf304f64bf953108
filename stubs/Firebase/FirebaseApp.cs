namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static FirebaseApp Create() { throw null; }
    }
}
