using System;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;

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
