/*
 * FileLoader saves these as ints, so reordering the members changes what saved lists mean.
 */
namespace Mimenia.SDK.Networking
{
    public enum FileType { SETTINGS, PICTURE }
}
