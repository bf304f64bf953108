using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An entry of a Database; its name is the asset name.
/// </summary>
public abstract class DatabaseEntry : ScriptableObject
{
    public int id;
    public Sprite icon;

    public abstract List<ScriptableObject> ComponentList();

    public abstract string GetCategoryKey();

    public abstract byte GetCategoryID();

    public abstract void SetCategory(byte _categoryID);
}
