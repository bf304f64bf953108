namespace Mimenia.SDK.Entities.Fabrics
{
    // TODO placeholder
    internal static class Placeholder { }
}
