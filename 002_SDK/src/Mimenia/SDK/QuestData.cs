using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    /// <summary>
    /// A quest of the QuestDatabase: when it may start, what it needs first, its order of stages and its reward.
    /// </summary>
    public class QuestData : DatabaseEntry
    {
        public int Level;
        public QuestCategory Category;
        public bool UsePending;
        public QuestActionsOrder Order;
        public QuestData[] RequiredQuests;
        public List<Item> Reward;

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
