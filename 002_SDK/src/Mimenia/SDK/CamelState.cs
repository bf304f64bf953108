/*
 * Two values, stay_wait = 0 and stay_money = 1, by declaration order.
 */
namespace Mimenia.SDK
{
    public enum CamelState { stay_wait, stay_money }
}
