/*
 * Fills the repair window from an item list, each row showing the player's stock over the required
 * count, and then opens it; the repair button closes the window before running the stored action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// The items a repair takes, have/need each; the repair button closes and runs the repair
    /// (which pays).
    /// </summary>
    public class UIRepairShip : WindowBase
    {
        [SerializeField] private GUIList itemList;
        [SerializeField] private Button repairButton;
        [SerializeField] private Button closeButton;

        Action onRepair;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(Close);
            repairButton.onClick.AddListener(() =>
            {
                Close();
                onRepair.Execute();
            });
        }

        public static void Show(Item[] items, Action onRepair, StatisticTag tag, GameObject source)
        {
            // Uses the one window found under the GUI manager, so each Show replaces the previous
            // action and rows.
            GUIManager.Instance.GetWindow<UIRepairShip>().Set(items, onRepair);
        }

        void Set(Item[] _items, Action _onRepair)
        {
            onRepair = _onRepair;
            itemList.Clear();
            for (int i = 0; i < _items.Length; i++)
            {
                // Example: holding 3 planks when 5 are needed shows 3/5.
                var element = (ItemPrefab)itemList.getElement(i);
                element.Init(_items[i].id, string.Format("{0}/{1}", Player.Current.Items.ItemCount(_items[i].id), _items[i].Count));
            }
            Open();
        }
    }
}
