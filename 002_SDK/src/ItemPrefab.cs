using System;
using UnityEngine;

public class ItemPrefab : GUIItem
{
    public static Color GoodColor;
    public static Color BadColor;
    public void Init(int itemId, string countText) { throw new NotImplementedException(); }
}
