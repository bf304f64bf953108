/*
 * Serializable description of a purchasable bank offer: configured price, tag, page, promo
 * sticker, item id and amount. The price text shows a price assigned at run time if one exists,
 * and otherwise is formatted from _price and currency. canPurchase is a runtime-only flag that
 * serialization skips.
 */
using System;

using Mimenia.SDK.IAP;

namespace Mimenia.SDK.IAP
{
    [Serializable]
    public class VirtualGood
    {
        public float _price;
        public string _tag;
        public string page;
        public bankPromoIcons showBanner;
        [Id(typeof(ItemDatabase))]        
        public int id;
        public int amount;

        /// <summary>
        /// Цена товара
        /// </summary>
        public string price
        {
            get
            {
                // For example, _price 4.99 with no currency set gives "4.99 $", using the current
                // culture's number format. After a non-empty value is assigned, that string is
                // returned as it is.
                if (string.IsNullOrEmpty(loadedPrice)) return string.Format("{0} {1}", _price, currency);
                else return loadedPrice;
            }
            set
            {
                loadedPrice = value;
            }
        }

        public string currency
        {
            get
            {
                // An empty or unset currency falls back to "$".
                return string.IsNullOrEmpty(_currency) ? "$" : _currency;
            }
            set
            {
                _currency = value;
            }
        }

        private string _currency = string.Empty;
        private string loadedPrice = string.Empty;

        /// <summary>
        /// Тег товра, добавляется дополнительно к каждому тегу префикс наименования пакета
        /// </summary>
        public string tag
        {
            get
            {
                // For example, _tag "coins" with identifier "game.id" gives "coins.game.id".
                return _tag + "." + CurrentBundle.identifier;
            }
        }

        public string icon
        {
            get
            {
                // Maps the promo enum to sticker sprite names; any other value returns an empty
                // string.
                switch (showBanner)
                {
                    case bankPromoIcons.NEW:
                        return "stiker_new";
                    case bankPromoIcons.BEST:
                        return "stiker_best";
                    case bankPromoIcons.HIT:
                        return "stiker_hit";
                    case bankPromoIcons.HOT:
						return "stiker_hot";
					default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// По умолчанию считаем, что все покупки доступны. 
        /// Возможно, разыгранная покупка уже была отнято, ее можно сделать блокированной с помощью наследования.
        /// </summary>
        [NonSerialized]
        public bool canPurchase = true;
    }
}
