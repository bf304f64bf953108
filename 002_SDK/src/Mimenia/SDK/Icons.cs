/*
 * Enum of icons whose only member, wip, has the value zero.
 */
namespace Mimenia.SDK
{
    public enum Icons { wip }
}
