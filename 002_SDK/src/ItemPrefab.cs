using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A list element showing an item's icon and a count text.
/// </summary>
public class ItemPrefab : GUIItem
{
    /// <summary>
    /// Colour of a count the player has enough of; BadColor when not.
    /// </summary>
    public static Color GoodColor = new Color(0.2f, 0.8f, 0.2f);
    public static Color BadColor = new Color(0.9f, 0.2f, 0.2f);

    [SerializeField] protected Image image;
    [SerializeField] protected Text countText;

    public void Init(int itemId, string countText)
    {
        image.sprite = DataManager.items[itemId].icon;
        this.countText.text = countText;
    }
}
