using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Tools;
using Mimenia.SDK.Config;
using Mimenia.SDK.Networking;
using Mimenia.SDK.Road;
using Mimenia.SDK.SocialPlatforms;
using Mimenia.SDK.BannerRouter;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;
using EventHandler = Mimenia.SDK.EventHandler;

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
