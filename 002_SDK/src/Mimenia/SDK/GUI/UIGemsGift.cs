using System;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A gift for the player: the item and count with the reason; taking it runs the given action and closes.
    /// </summary>
    public class UIGemsGift : WindowBase
    {
        [SerializeField] Image icon;
        [SerializeField] Text countText;
        [SerializeField] Text reasonText;
        [SerializeField] Button takeButton;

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
