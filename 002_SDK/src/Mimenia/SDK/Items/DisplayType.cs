/*
 * Two display modes, Normal and Drop, which PlayerItems' AddItem accepts.
 */
namespace Mimenia.SDK.Items
{
    public enum DisplayType { Normal, Drop }
}
