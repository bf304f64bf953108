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
    public class QuestManagerBoard : QuestManagerBasic
    {
        public bool isReady { get { throw null; } }
        public event Action<QuestInfo> OnQuestNew;
        public event Action<QuestInfo> OnQuestReject;
        public void forceReject(QuestInfo quest) { throw null; }
        public void complete(QuestInfo quest) { throw null; }
        public bool DropPendingReward() { throw null; }
        public void SpeedUpQuest(QuestInfo quest, int index) { throw null; }
        public void ShowSafe() { throw null; }
    }
}
