/*
 * Declares a parameterless event callback delegate that returns nothing.
 */
namespace Mimenia.SDK
{
    public delegate void EventHandler();
}
