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

namespace Mimenia.SDK.Quests
{
    public class OtherQuestInfo
    {
        public OtherQuestInfo() { }
        public OtherQuestInfo(OtherQuestTask[] tasks) { }
        public OtherQuestTask[] tasks;
        public List<Item[]> rewards;
        public bool CheckTasksDone() { throw null; }
        public void SetTaskDone(OtherQuestTask task) { throw null; }
        public JsonObject Serialize() { throw null; }
        public void Deserialize(JsonObject data) { throw null; }
    }
}
