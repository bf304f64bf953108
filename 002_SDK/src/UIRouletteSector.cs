/*
 * Highlights the sector that something most recently stopped touching: the previous sector goes
 * back to white and this one turns green, with the static LastCollided shared by all sectors.
 */
using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK.Items;

public class UIRouletteSector : MonoBehaviour
{

    public Image icon;
    public Text text;

    public static UIRouletteSector LastCollided;

    public Item myItem;

    private void OnCollisionExit2D(Collision2D pCollision)
    {
        if(LastCollided != null)
            LastCollided.Colorize(Color.white);

        LastCollided = this;

        Colorize(Color.green);
    }
    
    private void Colorize(Color pColor)
    {
        GetComponent<Image>().color = pColor;
    }
}
