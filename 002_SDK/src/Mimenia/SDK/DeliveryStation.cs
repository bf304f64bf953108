using System;
using UnityEngine;

namespace Mimenia.SDK
{
    public class DeliveryStation : MonoBehaviour
    {
        public static DeliveryStation Instance;
        public void Init(bool repaired) { throw new NotImplementedException(); }
        public void CheckQuestReady() { throw new NotImplementedException(); }
    }
}
