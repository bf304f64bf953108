/*
 * Swaps an Image between an active and a passive sprite, and hides the image object when the
 * chosen sprite is unassigned.
 */
using Mimenia.SDK;
using UnityEngine;
using UnityEngine.UI;

public class SpriteToggle : MonoBehaviour
{
    [SerializeField]
    private Sprite activeSprite;

    [SerializeField]
    private Sprite passiveSprite;

    [SerializeField]
    private Image image;

    /// <summary>
    /// Starts true, but the image is not updated until Active is first set.
    /// </summary>
    private bool _isCheced = true;

    public bool Active
    {
        get
        {
            return _isCheced;
        }

        set
        {
            _isCheced = value;
            image.sprite = value ? activeSprite : passiveSprite;
            image.gameObject.SetActive(image.sprite != null);
        }
    }

   
}
