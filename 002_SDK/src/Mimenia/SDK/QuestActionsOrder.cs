using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class QuestActionsOrder : MonoBehaviour
    {
        public QuestActions Active { get { throw null; } }
        public bool IsComplete { get { throw null; } set { } }
        public QuestData OwnerQuest { get { throw null; } }
        public QuestActions[] Acts { get { throw null; } }
        public event Action<QuestActions> OnStartEvent;
        public event Action OnStopEvent;
        public void Begin() { throw null; }
        public void Destroy() { throw null; }
        public JsonObject Serialize() { throw null; }
        public void Deserialize(JsonObject _data) { throw null; }
    }
}
