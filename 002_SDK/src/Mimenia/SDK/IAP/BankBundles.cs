using System.Collections.Generic;
using System.Linq;
using Mimenia.SDK.Data;
using UnityEngine;

namespace Mimenia.SDK.IAP
{
    /// <summary>
    /// The bank's goods sold in the store, and the ones the current player has bought (kept in the
    /// player's save).
    /// </summary>
    public static class BankBundles
    {
        static VirtualGood[] goods = new VirtualGood[0];
        static JsonArray bought = new JsonArray();

        /// <summary>
        /// Reads the goods from the game data and keeps the player's purchases under "bank".
        /// </summary>
        public static void Load()
        {
            goods = JsonUtility.FromJson<VirtualGood[]>(GameData.ReadText("bank.json"));
            PlayerData.SerializationSubscribe<JsonArray>("bank", p => p.IsCurrent() ? bought : null,
                (p, data) => { if (p.IsCurrent()) bought = data ?? new JsonArray(); });
        }

        /// <summary>
        /// The tags of the goods bought, comma separated; empty before any.
        /// </summary>
        public static string Buyed()
        {
            return string.Join(",", bought);
        }

        /// <summary>
        /// What the player has paid in all, in the goods' own prices.
        /// </summary>
        public static int BuySum
        {
            get { return Mathf.RoundToInt(bought.Select(t => getByTag((string)t)).Where(g => g != null).Sum(g => g._price)); }
        }

        /// <summary>
        /// Counts a paid good.
        /// </summary>
        public static void Bought(VirtualGood _good)
        {
            bought.Add(_good._tag);
        }

        public static VirtualGood getByTag(string tag)
        {
            return goods.FirstOrDefault(g => g._tag == tag);
        }

        public static VirtualGood getBySKU(string sku)
        {
            return goods.FirstOrDefault(g => g.tag == sku);
        }

        /// <summary>
        /// The store ids (SKUs) of all goods.
        /// </summary>
        public static IEnumerable<string> assets()
        {
            return goods.Select(g => g.tag);
        }
    }
}
