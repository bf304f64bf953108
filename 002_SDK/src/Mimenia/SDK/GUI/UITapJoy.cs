using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// The currency earned on Tapjoy (already spent there): shows the amount, given to the player
    /// as gems.
    /// </summary>
    public class UITapJoy : WindowBase
    {
        [SerializeField] private Text countText;
        [SerializeField] private Button closeButton;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(() => Close());
        }

        public void Show(int amount)
        {
            Player.Current.Items.AddItem(Player.Current.Items.Gems.id, amount, gameObject, StatisticTag.TAPJOY, ProcessMethod.IgnoreMaximum, DisplayType.Normal);
            countText.text = amount.ToString();
            Open();
        }
    }
}
