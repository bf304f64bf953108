namespace Mimenia.SDK.Statistics
{
    /// <summary>
    /// UISaleBuilding imports this namespace but uses none of its types; this one only lets the
    /// namespace exist.
    /// </summary>
    internal static class Placeholder
    {
    }
}
