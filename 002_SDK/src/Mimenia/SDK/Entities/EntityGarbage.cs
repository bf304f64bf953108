using System;
using System.Linq;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Garbage on the map: a tap gives what its data drops (one each, what the storage has room
    /// for), then clears it.
    /// </summary>
    public class EntityGarbage : EntityBase
    {
        public static event Action<EntityGarbage> OnRemoved;

        public override void OnTap()
        {
            Player.Items.AddItems(EntityData.Drops.Select(d => new Item(d, 1)).ToList(), ViewGameObject, StatisticTag.LoadItem, ProcessMethod.MaximumAddition);
            Destroy();
            OnRemoved.Execute(this);
        }
    }
}
