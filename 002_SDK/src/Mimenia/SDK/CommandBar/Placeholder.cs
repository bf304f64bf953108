namespace Mimenia.SDK.CommandBar
{
    /// <summary>
    /// UISuperOfferInterface imports this namespace but uses none of its types; this one only lets
    /// the namespace exist.
    /// </summary>
    internal static class Placeholder
    {
    }
}
