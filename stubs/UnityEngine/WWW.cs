namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url, WWWForm form) { }
        public bool isDone { get { throw null; } }
        public string error { get { throw null; } }
        public string text { get { throw null; } }
    }
}
