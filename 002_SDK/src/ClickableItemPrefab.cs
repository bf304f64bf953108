/// <summary>
/// An item element the player can tap: it knows its item, and whether a tap shows the item's hint.
/// </summary>
public class ClickableItemPrefab : ItemPrefab
{
    protected int myId;
    protected bool showHint;
}
