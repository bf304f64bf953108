/*
 * A QuestLogic<T> objective's data: each public field is saved by name.
 */
using System;

namespace Mimenia.SDK
{
    [System.Serializable] public class QuestLogicClearGarbage_Objective
    {
        public float GarbageCount;
        public int Progress;
    }
}
