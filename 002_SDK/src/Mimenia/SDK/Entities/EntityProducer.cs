using System;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// An entity that makes the product of its first recipe in its data's time; a tap collects it
    /// when made.
    /// </summary>
    public class EntityProducer : EntityBase
    {
        public static event Action<EntityProducer> OnCollect;

        long readyAt;

        protected override void Init()
        {
            base.Init();
            readyAt = Clocks.time + EntityData.Time;
        }

        public override void OnTap()
        {
            Item product = GetSettings<ComponentJobQueueSettings>().RecipeList[0].Item;
            if (Clocks.time < readyAt || !Player.Items.AddItem(new Item(product.id, product.Count), ViewGameObject, StatisticTag.LoadItem))
            {
                base.OnTap();
                return;
            }
            readyAt = Clocks.time + EntityData.Time;
            OnCollect.Execute(this);
        }
    }
}
