using System.Collections.Generic;
using UnityEngine;

public abstract class DatabaseEntry : ScriptableObject
{
    public int id;
    public Sprite icon;
    public virtual List<ScriptableObject> ComponentList() { throw null; }
    public virtual string GetCategoryKey() { throw null; }
    public virtual byte GetCategoryID() { throw null; }
    public virtual void SetCategory(byte _categoryID) { throw null; }
}
