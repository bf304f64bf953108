/*
 * Defines unit entries, each with an appearance transform and stat lists per level, and a database
 * that finds units by id. Units ignore categories: every unit reports key "none" and id 0, and the
 * database names category "Main".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UnitData : DatabaseEntry
{
    public Transform appearance;
    public List<UnitLevelData> levels = new List<UnitLevelData>();

    public override List<ScriptableObject> ComponentList()
    {
        return null;
    }

    public override string GetCategoryKey()
    {
        return "none";
    }

    public override byte GetCategoryID()
    {
        return 0;
    }

    public override void SetCategory(byte _categoryID)
    {
        
    }
}

[Serializable]
public class UnitLevelData
{
    public List<Stat> stats = new List<Stat>();
}

public class UnitDatabase : Database
{
    public new UnitData this[int id]
    {
        get {
            // Returns the first entry with a matching id, or null when none matches or the match
            // is not a UnitData.
            return entries.Find(e => e.id == id) as UnitData;
        }
    }

	public static UnitDatabase instance{get{return DataManager.units;}}

    public override string GetCategory(byte _index)
    {
        return "Main";
    }
}
