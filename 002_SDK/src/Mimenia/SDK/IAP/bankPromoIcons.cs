/*
 * Declares four labels, NEW, BEST, HIT and HOT, numbered 0 to 3.
 */
namespace Mimenia.SDK.IAP
{
    public enum bankPromoIcons { NEW, BEST, HIT, HOT }
}
