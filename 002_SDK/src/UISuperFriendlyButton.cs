/*
 * Draws one quest-step button, with localized text keyed by its step number, and wires its click
 * only while that step is not yet done; otherwise it shows the done flag.
 */
using System;
using Mimenia.SDK;
using UnityEngine;
using UnityEngine.UI;

public class UISuperFriendlyButton : MonoBehaviour
{
    public Text buttonText;
    public Image doneFlag;
    public Button button;
    public int FBType;

    public void Init(Action<int> onClick)
    {
        buttonText.text = Language.Get("FB_QUEST_" + FBType);

        // Old listeners are cleared first, so repeated Init calls never stack handlers.
        button.onClick.RemoveAllListeners();
        if (UISuperFriendly.QuestStage < FBType)
        {
            doneFlag.gameObject.SetActive(false);
            button.onClick.AddListener(() => { onClick(FBType); });
        }
        else
        {
            doneFlag.gameObject.SetActive(true);
        }
    }
}
