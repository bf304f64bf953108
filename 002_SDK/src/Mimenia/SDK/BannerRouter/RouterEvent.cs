namespace Mimenia.SDK.BannerRouter
{
    public enum RouterEvent { NONE, CLICK, FIRST, LOGIN, PLAYER_LEVEL_UP }
}
