/*
 * Serializable minimum and maximum counts for a special quest's storage item types, other items
 * and goal items.
 */
using System;

namespace Mimenia.SDK.Quests
{
    [System.Serializable] public class SpecialQuest
    {
        public int StorageItemMinTypeCount;
        public int StorageItemMaxTypeCount;
        public int OtherItemMinTypeCount;
        public int OtherItemMaxCount;
        public int GoalItemMinCount;
        public int GoalItemMaxCount;
    }
}
