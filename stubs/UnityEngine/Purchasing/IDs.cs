using System.Collections;

namespace UnityEngine.Purchasing
{
    public class IDs : System.Collections.IEnumerable
    {
        public void Add(string id, params string[] stores) { throw null; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { throw null; }
    }
}
