namespace Mimenia.SDK.BannerRouter
{
    /// <summary>
    /// Sent to the router as its number: the numbers stay as they are.
    /// </summary>
    public enum RouterEvent { NONE = 0, CLICK = 1, FIRST = 2, LOGIN = 3, PLAYER_LEVEL_UP = 4 }
}
