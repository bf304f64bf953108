using UnityEngine;

namespace Mimenia.SDK.Items
{
    public class DropContainer : MonoBehaviour
    {
        public static DropContainer Instance { get { throw null; } }
        public void Use(int itemId, int count) { throw null; }
    }
}
