namespace UnityEngine.Purchasing.Security {
    public class GooglePlayTangle
    {
        private static byte[] data = System.Convert.FromBase64String("B6zEJtjLSAYpkpTWLb7kcpWu/AztrppwRCd8xF5G8aOc47Gr5PAfEcRIvFJuAUPs" +
        "7Kl4C76Mc5uGz5Gopa3e42Rru9yjIORTH8Un4wMleSxk5+nm1mTn7ORk5+fm" +
        "fuU7WUeUVtZk58TW6+DvzGCuYBHr5+fn4+blxuB8fdHpmbb5P0o0ocMV4Wdz" +
        "71NhtDX/PQu5UW6ENOqIzEiWaXYCi4G+qMK+kH9jTef9tVwALK2uyBWD1Ql4" +
        "Fi+ecnNdySmQhQ7VlLDpE9s3Xfd2WF8KHw+1vF8Xb8TpDwHvg3KiwuOzoNd/" +
        "tHYsHO4bAQk98zB32wPlpC1RRzo9ga6ciMQWdTDx4NkDIoiL7xMd1IlDSwI5" +
        "IWWAiWoO8szc/vfbdaaUb+Tl5+bn");
        private static int[] order = new int[] { 13,6,4,8,6,13,7,12,12,9,12,11,13,13,14 };
        private static int key = 230;

        /// <summary>
        /// Each call passes the shared static fields again, and nothing is cached here.
        /// </summary>
        public static byte[] Data() {
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
