using UnityEngine.UI;

public class ClickableItemPrefab : ItemPrefab
{
    protected int myId;
    protected Image image;
    protected Text countText;
    protected bool showHint;
}
