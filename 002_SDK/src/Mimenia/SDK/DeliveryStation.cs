using UnityEngine;

namespace Mimenia.SDK
{
    public class DeliveryStation : MonoBehaviour
    {
        public static DeliveryStation Instance;
        public void Init(bool repaired) { throw null; }
        public void CheckQuestReady() { throw null; }
    }
}
