using System;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;

public class ShopWindow : WindowBase
{
    public static ShopWindow instance;
    public void changeCategory(EntityCategory category) { throw new NotImplementedException(); }
}
