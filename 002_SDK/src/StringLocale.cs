/// <summary>
/// A text key kept in the inspector; its text is Language.Get(Tag).
/// </summary>
[System.Serializable] public class StringLocale
{
    public string Tag;

    public static implicit operator StringLocale(string _tag)
    {
        return new StringLocale { Tag = _tag };
    }
}
