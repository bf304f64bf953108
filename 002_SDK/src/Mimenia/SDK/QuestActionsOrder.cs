using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class QuestActionsOrder : MonoBehaviour
    {
        public QuestActions Active { get { throw new NotImplementedException(); } }
        public bool IsComplete { get { throw new NotImplementedException(); } set { } }
        public QuestData OwnerQuest { get { throw new NotImplementedException(); } }
        public QuestActions[] Acts { get { throw new NotImplementedException(); } }
        public event Action<QuestActions> OnStartEvent;
        public event Action OnStopEvent;
        public void Begin() { throw new NotImplementedException(); }
        public void Destroy() { throw new NotImplementedException(); }
        public JsonObject Serialize() { throw new NotImplementedException(); }
        public void Deserialize(JsonObject _data) { throw new NotImplementedException(); }
    }
}
