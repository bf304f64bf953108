/*
 * Declares component data that exposes the entity it belongs to.
 */
namespace Mimenia.SDK.Entities
{
    public interface iComponentData
    {
        EntityBase Entity { get; }
    }
}
