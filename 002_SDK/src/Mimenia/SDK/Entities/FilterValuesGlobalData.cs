/*
 * A class with no fields, methods or behaviour of its own.
 */
namespace Mimenia.SDK.Entities
{
    public class FilterValuesGlobalData
    {
    }
}
