using UnityEngine;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Fences
{
    public class HouseFenceBuilder : MonoBehaviour
    {
        public static HouseFenceBuilder Instance;
        public bool FenceExists(ushort entityId, int x) { throw null; }
        public void ReBuild(ushort entityId) { throw null; }
        public Item GetFencePrice(ushort entityId) { throw null; }
        public void DeleteFence(ushort entityId) { throw null; }
    }
}
