using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A database asset: its entries and per-database settings.
/// </summary>
public abstract class Database : ScriptableObject
{
    public List<DatabaseEntry> entries;

    /// <summary>
    /// The entry with that id, null if none.
    /// </summary>
    public DatabaseEntry this[int _id]
    {
        get { return entries.Find(e => e.id == _id); }
    }

    /// <summary>
    /// Display name of a category index (the index itself unless the database names its
    /// categories).
    /// </summary>
    public virtual string GetCategory(byte _index)
    {
        return _index.ToString();
    }
}
