namespace Mimenia.SDK.CommandBar
{
    // TODO placeholder
    internal static class Placeholder { }
}
