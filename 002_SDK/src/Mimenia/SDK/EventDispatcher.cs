/*
 * Declares an event dispatcher type that has no members.
 */
namespace Mimenia.SDK
{
    public class EventDispatcher
    {
    }
}
