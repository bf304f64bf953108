namespace Mimenia.SDK
{
    public enum Side : byte { Backward }
}
