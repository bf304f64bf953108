namespace Mimenia.SDK.Items
{
    public static class ItemExtensions
    {
        public static Item[] Convert(this ItemFloat[] items, int multiplier) { throw null; }
    }
}
