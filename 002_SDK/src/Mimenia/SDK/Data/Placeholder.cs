namespace Mimenia.SDK.Data
{
    // TODO placeholder
    internal static class Placeholder { }
}
