using System;
using UnityEngine;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    public class DeliveryTimer : MonoBehaviour
    {
        public void UpdateTimer(CarQuestInfo quest, long secondsLeft) { throw new NotImplementedException(); }
    }
}
