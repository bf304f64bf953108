using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK
{
    /// <summary>
    /// The time left before a deleted delivery quest comes back.
    /// </summary>
    public class DeliveryTimer : MonoBehaviour
    {
        [SerializeField] private Text timeText;

        public void UpdateTimer(CarQuestInfo quest, long secondsLeft)
        {
            timeText.text = quest.Name.Localize() + " " + Clocks.SecToTime(secondsLeft);
        }
    }
}
