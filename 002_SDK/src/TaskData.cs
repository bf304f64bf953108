using System;
using System.Collections.Generic;
using Mimenia.SDK.Quests;
using UnityEngine;

/// <summary>
/// An order template of the TaskDatabase.
/// </summary>
[Serializable]
public class TaskData : DatabaseEntry
{
    public QuestType Category;
    public TaskRewardList RewardList = new TaskRewardList();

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
        Category = (QuestType)_categoryID;
    }
}
