using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    public class QuestData : ScriptableObject
    {
        public int id;
        public int Level;
        public QuestCategory Category;
        public bool UsePending;
        public QuestActionsOrder Order;
        public QuestData[] RequiredQuests;
        public List<Item> Reward;
    }
}
