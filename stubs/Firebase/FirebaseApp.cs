// Stands in for the Firebase Unity SDK: the app object.
namespace Firebase
{
    public sealed class FirebaseApp
    {
        public static FirebaseApp Create()
        {
            return new FirebaseApp();
        }
    }
}
