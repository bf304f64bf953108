/*
 * Item categories; ItemDatabase.GetCategory turns a byte index into one of these names.
 */
namespace Mimenia.SDK.Items
{
    public enum ItemCategory { Tool, Resource }
}
