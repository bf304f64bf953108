namespace UnityEngine
{
    public sealed class WWWForm
    {
        public WWWForm() { }
        public void AddField(string fieldName, string value) { throw null; }
        public void AddField(string fieldName, int i) { throw null; }
    }
}
