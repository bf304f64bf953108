using UnityEngine;

public class DatabaseEntryFilterAttribute : PropertyAttribute
{
    public DatabaseEntryFilterAttribute(string category) { }
}
