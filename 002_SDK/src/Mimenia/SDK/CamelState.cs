namespace Mimenia.SDK
{
    public enum CamelState { stay_money, stay_wait }
}
