namespace Mimenia.SDK.GUI
{
    public class UINewStorage : WindowBase
    {
    }
}
