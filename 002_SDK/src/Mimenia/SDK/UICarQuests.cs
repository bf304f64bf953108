using UnityEngine;

namespace Mimenia.SDK
{
    public class UICarQuests : MonoBehaviour
    {
        public static UICarQuests Instance;
        public DeliveryTimer deliveryTimer;
    }
}
