/*
 * Shows a language button as selected or unselected by switching between two visual states, each
 * built from a check image, a frame and one of two text objects.
 */
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;

public class LanguageToggleButton : MonoBehaviour
{
    [SerializeField]
    private GameObject okImage;

    [SerializeField]
    private Image frameImage;

    [SerializeField]
    private GameObject activeText;

    [SerializeField]
    private GameObject passiveText;

    /// <summary>
    /// Устанавливает статус кнопки
    /// </summary>
    public void SetActive(bool active)
    {
        // Selected shows okImage and activeText and hides the frame; the other branch is the exact
        // mirror.
        if (active)
        {
            okImage.SetActive(true);
            frameImage.enabled = false;

            passiveText.SetActive(false);
            activeText.SetActive(true);
        }
        else
        {
            okImage.SetActive(false);
            frameImage.enabled = true;

            activeText.SetActive(false);
            passiveText.SetActive(true);
        }
    }

}
