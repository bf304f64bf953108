namespace Mimenia.SDK.Items
{
    public enum ProcessMethod { Reject, NoCheck, MaximumAddition, IgnoreMaximum }
}
