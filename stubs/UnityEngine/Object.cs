namespace UnityEngine
{
    public class Object
    {
        public string name { get { throw null; } set { } }
        public static T Instantiate<T>(T original) where T : Object { throw null; }
        public static void Destroy(Object obj) { throw null; }
        public static void DestroyImmediate(Object obj) { throw null; }
        public static void DontDestroyOnLoad(Object target) { throw null; }
        public static implicit operator bool(Object exists) { throw null; }
        public static bool operator ==(Object x, Object y) { throw null; }
        public static bool operator !=(Object x, Object y) { throw null; }
    }
}
