using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    /// <summary>
    /// A quest of the QuestDatabase: when it may start, what it needs first, its order of stages
    /// and its reward.
    /// </summary>
    public class QuestData : DatabaseEntry
    {
        public int Level;
        public QuestCategory Category;
        public bool UsePending;
        /// <summary>
        /// The quest's prefab: a copy of it runs the quest.
        /// </summary>
        public QuestActionsOrder Order;
        public QuestData[] RequiredQuests = new QuestData[0];
        public List<Item> Reward = new List<Item>();

        public override List<ScriptableObject> ComponentList()
        {
            return null;
        }

        public override string GetCategoryKey()
        {
            return Category.ToString();
        }

        public override byte GetCategoryID()
        {
            return (byte)Category;
        }

        public override void SetCategory(byte _categoryID)
        {
            Category = (QuestCategory)_categoryID;
        }
    }
}
