using UnityEngine;
using UnityEngine.UI;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;

/// <summary>
/// The festival: starts it, shows the time it has left and extends it for gems (the price rises with the level).
/// </summary>
public class UIFestival : WindowBase
{
    [SerializeField] Text timeText;
    [SerializeField] Text priceText;
    [SerializeField] Button startButton;
    [SerializeField] Button extendButton;
    [SerializeField] Button closeButton;

    protected override void Awake()
    {
        base.Awake();
        startButton.onClick.AddListener(() => Player.Current.Quests.StartFestival());
        extendButton.onClick.AddListener(Extend);
        closeButton.onClick.AddListener(Close);
    }

    void Update()
    {
        CBQuestManager quests = Player.Current.Quests;
        bool active = quests.IsFestivalActive();
        startButton.gameObject.SetActive(!active);
        extendButton.gameObject.SetActive(active);
        timeText.text = active ? Clocks.SecToTime(quests.FestivalEndTime - Clocks.time) : string.Empty;
        priceText.text = quests.FestivalSpeedUp.ToString();
    }

    void Extend()
    {
        CBQuestManager quests = Player.Current.Quests;
        Payment.Pay(new Item(Player.Current.Items.Gems.id, quests.FestivalSpeedUp), StatisticTag.SPEEDUP,
            () => quests.FestivalEndTime += quests.addedFestivalTime, null, gameObject);
    }
}
