using System.Collections.Generic;

namespace Mimenia.SDK.IAP
{
    public static class BankBundles
    {
        public static string Buyed() { throw null; }
        public static int BuySum { get { throw null; } }
        public static VirtualGood getByTag(string tag) { throw null; }
        public static VirtualGood getBySKU(string sku) { throw null; }
        public static IEnumerable<string> assets() { throw null; }
    }
}
