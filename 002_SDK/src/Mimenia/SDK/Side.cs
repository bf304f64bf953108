namespace Mimenia.SDK
{
    /// <summary>
    /// A side of a zone: even ones run along X, odd ones along Z; up to Backward they are at the
    /// back.
    /// </summary>
    public enum Side : byte { Backward, Right, Forward, Left }
}
