using System;
using System.Collections.Generic;

namespace Mimenia.SDK.IAP
{
    public static class BankBundles
    {
        public static string Buyed() { throw new NotImplementedException(); }
        public static int BuySum { get { throw new NotImplementedException(); } }
        public static VirtualGood getByTag(string tag) { throw new NotImplementedException(); }
        public static VirtualGood getBySKU(string sku) { throw new NotImplementedException(); }
        public static IEnumerable<string> assets() { throw new NotImplementedException(); }
    }
}
