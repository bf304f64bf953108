using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A gift for the player: the item and count with the reason; taking it runs the given action
    /// and closes.
    /// </summary>
    public class UIGemsGift : WindowBase
    {
        [SerializeField] private Image icon;
        [SerializeField] private Text countText;
        [SerializeField] private Text reasonText;
        [SerializeField] private Button takeButton;

        Action onTake;

        protected override void Awake()
        {
            base.Awake();
            takeButton.onClick.AddListener(() =>
            {
                Close();
                onTake.Execute();
            });
        }

        public void Init(Action onTake, int itemId, int count, string reasonKey)
        {
            this.onTake = onTake;
            icon.sprite = DataManager.items[itemId].icon;
            countText.text = count.ToString();
            reasonText.text = reasonKey.Localize();
            Open();
        }
    }
}
