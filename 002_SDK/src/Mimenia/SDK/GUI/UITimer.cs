using System;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// A wait with its countdown and the gems that end it now; closes by itself when the wait is
    /// over.
    /// </summary>
    public class UITimer : WindowBase
    {
        [SerializeField] private Text titleText;
        [SerializeField] private Text timeText;
        [SerializeField] private Text priceText;
        [SerializeField] private Button speedUpButton;
        [SerializeField] private Button closeButton;

        long endTime;
        Action onSpeedUp;
        GameObject source;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(Close);
            speedUpButton.onClick.AddListener(() => Payment.Pay(new Item(Player.Current.Items.Gems.id, Price), StatisticTag.SPEEDUP, () =>
            {
                Close();
                onSpeedUp.Execute();
            }, null, source));
        }

        /// <summary>
        /// Opens for the wait that ends at <paramref name="time"/> on the game clock; onSpeedUp
        /// runs once the gems are paid.
        /// </summary>
        public void Init(long time, Action onSpeedUp, string locKey, GameObject gameObject = null)
        {
            endTime = time;
            this.onSpeedUp = onSpeedUp;
            source = gameObject;
            titleText.text = locKey.Localize();
            Open();
            Update();
        }

        int Price { get { return GamePricing.SpeedUpPrice(endTime); } }

        void Update()
        {
            if (endTime <= Clocks.time)
            {
                Close();
                return;
            }
            timeText.text = Clocks.SecToTime(endTime - Clocks.time);
            priceText.text = Price.ToString();
        }
    }
}
