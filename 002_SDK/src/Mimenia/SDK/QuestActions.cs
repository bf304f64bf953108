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

namespace Mimenia.SDK
{
    public class QuestActions : MonoBehaviour
    {
        public static event Action<string, int> OnGlobalQuestActionEnd;
        public QuestLogic[] AllObjectives { get { throw null; } }
        public static bool IsCutsceneActive() { throw null; }
        public bool IsComplete() { throw null; }
        public List<Item> GetReward() { throw null; }
        public class Objective
        {
            public Objective(QuestLogic logic, string text, string hint, Sprite icon, int progress, int target) { }
            public Objective(QuestLogic logic, string text, bool isComplete) { }
        }
    }
}
