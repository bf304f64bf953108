/*
 * EntityDatabase.GetCategory casts a byte index to these names.
 */
namespace Mimenia.SDK.Entities
{
    public enum EntityCategory { Factory, Farm, House, SpechialFactory, Decorations, Clicker, Garbage }
}
