using System.Linq;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.Items
{
    public static class ToolsDropper
    {
        /// <summary>
        /// The entity types whose entities drop the item.
        /// </summary>
        public static EntityData[] GetDroppers(ItemData item)
        {
            return EntityDatabase.instance.entries.Cast<EntityData>().Where(e => e.Drops.Contains(item.id)).ToArray();
        }
    }
}
