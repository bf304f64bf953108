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
    public class Player : MonoBehaviour
    {
        public static Player Current { get { throw null; } }
        public static Player Active { get { throw null; } }
        public static bool HaveSaves { get { throw null; } }
        public static event Action<Player, bool> OnBeforeLoad;
        public static event Action<Player, bool> OnLoaded;
        public static event Action<Player, bool> OnAfterLoaded;
        public static event Action<Player> OnLevelUp;
        public static event Action<Player> OnLevelUpAnimation;
        public static event Action<Player> OnSaved;
        public int level { get { throw null; } }
        public bool Loaded { get { throw null; } }
        public string IMEI { get { throw null; } }
        public bool IsCurrent() { throw null; }
        public CBQuestManager Quests { get { throw null; } }
        public Population Population { get { throw null; } }
        public PlayerItems Items { get { throw null; } }
        public PlayerEntities Entities { get { throw null; } }
        public QuestManagerBoard BoardQuests { get { throw null; } }
        public QuestManagerCamelcade CamelcadeQuests { get { throw null; } }
    }
}
