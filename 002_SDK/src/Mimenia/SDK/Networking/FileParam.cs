/*
 * Keys of LoadedFile values; FileLoader saves them by name and parses them back, so renaming one
 * breaks saved lists.
 */
namespace Mimenia.SDK.Networking
{
    public enum FileParam { TYPE, PLACE }
}
