using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// The storage: the stored items, then the stored entities by type. Picking one opens
    /// UISaleItem for it; a stored entity's place button puts one back on the map.
    /// </summary>
    public class UINewStorage : WindowBase
    {
        [SerializeField] private GUIList list;
        [SerializeField] private Button closeButton;

        protected override void Awake()
        {
            base.Awake();
            closeButton.onClick.AddListener(Close);
        }

        public override void OnOpen()
        {
            list.Clear();
            PlayerItems items = Player.Current.Items;
            PlayerEntities entities = Player.Current.Entities;
            int index = 0;
            foreach (ItemData data in ItemDatabase.instance.entries)
            {
                int count = items.ItemCount(data.id);
                if (data.Weightless || count == 0)
                    continue;
                ((EntryItemPrefab)list.getElement(index++)).Init(data, count.ToString(), () => Sell().Init(new Item(data.id, count)));
            }
            foreach (EntityData data in EntityDatabase.instance.entries)
            {
                var stored = entities.GetEntitiesInStorage(data.id);
                if (stored.Count == 0)
                    continue;
                ((EntryItemPrefab)list.getElement(index++)).Init(data, stored.Count.ToString(), () => Sell().Init(data), () =>
                {
                    entities.PlaceEntityFromStorage(stored[0]);
                    OnOpen();
                });
            }
        }

        /// <summary>
        /// Closes, and opens the sale window (which opens this again when it closes).
        /// </summary>
        UISaleItem Sell()
        {
            Close();
            UISaleItem sale = GUIManager.Instance.GetWindow<UISaleItem>();
            sale.Open();
            return sale;
        }
    }
}
