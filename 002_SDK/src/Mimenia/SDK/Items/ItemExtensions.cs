/*
 * Scales per-unit fractional item amounts into whole Item stacks, one per entry.
 */
using UnityEngine;

namespace Mimenia.SDK.Items
{
    public static class ItemExtensions
    {
        /// <summary>
        /// Whole items for <paramref name="multiplier"/> units (amounts rounded).
        /// </summary>
        public static Item[] Convert(this ItemFloat[] items, int multiplier)
        {
            Item[] result = new Item[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // Mathf.RoundToInt sends halves to the even integer: amount 0.5 gives 2 at
                // multiplier 5 (2.5) and 4 at multiplier 7 (3.5).
                result[i] = new Item(items[i].id, Mathf.RoundToInt(items[i].amount * multiplier));
            }
            return result;
        }
    }
}
