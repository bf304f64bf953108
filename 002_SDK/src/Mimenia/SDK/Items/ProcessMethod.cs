namespace Mimenia.SDK.Items
{
    /// <summary>
    /// How adding items treats the storage limit: Reject refuses what does not fit, NoCheck and
    /// IgnoreMaximum add all, MaximumAddition adds what fits.
    /// </summary>
    public enum ProcessMethod { Reject, NoCheck, MaximumAddition, IgnoreMaximum }
}
