using System;

namespace Mimenia.SDK.Items
{
    /// <summary>
    /// An item with a fractional amount (an amount per unit).
    /// </summary>
    [Serializable]
    public class ItemFloat
    {
        public int id;
        public float amount;
    }
}
