using System.Collections.Generic;
using UnityEngine;

public abstract class Database : ScriptableObject
{
    public List<DatabaseEntry> entries;
    public DatabaseEntry this[int id] { get { throw null; } }
    public virtual string GetCategory(byte _index) { throw null; }
}
