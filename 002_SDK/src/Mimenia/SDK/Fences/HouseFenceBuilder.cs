using System;
using UnityEngine;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Fences
{
    public class HouseFenceBuilder : MonoBehaviour
    {
        public static HouseFenceBuilder Instance;
        public bool FenceExists(ushort entityId, int x) { throw new NotImplementedException(); }
        public void ReBuild(ushort entityId) { throw new NotImplementedException(); }
        public Item GetFencePrice(ushort entityId) { throw new NotImplementedException(); }
        public void DeleteFence(ushort entityId) { throw new NotImplementedException(); }
    }
}
