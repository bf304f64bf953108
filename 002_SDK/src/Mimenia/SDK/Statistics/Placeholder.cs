namespace Mimenia.SDK.Statistics
{
    // TODO placeholder
    internal static class Placeholder { }
}
