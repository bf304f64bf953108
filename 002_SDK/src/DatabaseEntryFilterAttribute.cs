using UnityEngine;

/// <summary>
/// The inspector's entry picker shows only entries of that category.
/// </summary>
public class DatabaseEntryFilterAttribute : PropertyAttribute
{
    public readonly string category;

    public DatabaseEntryFilterAttribute(string _category)
    {
        category = _category;
    }
}
