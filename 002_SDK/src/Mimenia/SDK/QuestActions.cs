using System;
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;

namespace Mimenia.SDK
{
    public class QuestActions : MonoBehaviour
    {
        public static event Action<string, int> OnGlobalQuestActionEnd;
        public QuestLogic[] AllObjectives { get { throw new NotImplementedException(); } }
        public static bool IsCutsceneActive() { throw new NotImplementedException(); }
        public bool IsComplete() { throw new NotImplementedException(); }
        public List<Item> GetReward() { throw new NotImplementedException(); }
        public class Objective
        {
            public Objective(QuestLogic logic, string text, string hint, Sprite icon, int progress, int target) { }
            public Objective(QuestLogic logic, string text, bool isComplete) { }
        }
    }
}
