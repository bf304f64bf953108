/*
 * Window that shows the train's remaining return time and lets the player pay gems to finish it
 * early. TryOpen decides whether the window may open: it shows a notice while the train is
 * returning, and claims any pending train bonus when the window is not needed. While open, a
 * coroutine redraws the time and price each second and closes the window once the quest manager's
 * train timer is no longer negative. Paying calls CouseBoatNow, which speeds up the train and
 * closes the window.
 */
using System.Collections;
using Mimenia.SDK;
using Mimenia.SDK.Config;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine;
using UnityEngine.UI;

public class UISpeedUpTrain : WindowBase
{
    private CBQuestManager manager
    {
        get { return Player.Current.Quests; }
    }

    private const string TitleLocale = "train";
    private const string DescriptionLocale = "train_speed_up";
    private const string SoaringLocale = "train_back";

    [SerializeField] private Button closeButton;
    [SerializeField] private Button couseNowButton;
    [SerializeField] private Text titleText;
    [SerializeField] private Text descriptionText;
    [SerializeField] private Text timeText;
    [SerializeField] private Text speedUpPriceText;
    
    [SerializeField] protected GUIList rewardItems;

    /// <summary>
    /// Runs while currentTrainTimer is negative; the price is recomputed from the absolute timer
    /// each tick, so it tracks the remaining time.
    /// </summary>
    private IEnumerator UpdateTimer()
    {
        while (manager.currentTrainTimer < 0)
        {
            timeText.text = manager.GetTrainTime();
            var price = GamePricing.SpeedUpPrice(manager.AbsTrainTimer);
            speedUpPriceText.text = price.ToString();

            yield return new WaitForSeconds(1f);
        }
        Close();
    }

    protected override bool TryOpen() {
        if (Train.instance.IsReturning)
        {
            SoaringText.instance.Init(SoaringLocale.Localize());
            return false;
        }
        // Opens only while the train is unavailable and its timer is still running.
        if(!Train.instance.available && manager.currentTrainTimer < 0)
        {
            return true;
        }
        // Otherwise any waiting train reward is collected instead of opening the window.
        if(Player.Current.Quests.TrainBonus.Count>0)
        {
            Player.Current.Quests.TakeTrainReward();
        }
        return false;
    }

    public override void OnOpen()
    {
        titleText.text = Language.Get(TitleLocale);
        descriptionText.text = Language.Get(DescriptionLocale);

        StopCoroutine(UpdateTimer());
        StartCoroutine(UpdateTimer());

        closeButton.onClick.AddListener(() => Close());

        couseNowButton.onClick.AddListener(() =>
        {
            // The price is recomputed at click time, and CouseBoatNow is passed to Payment.Pay as
            // the callback.
            Payment.Pay(new Item(Player.Current.Items.Gems.id, GamePricing.SpeedUpPrice(manager.AbsTrainTimer)), StatisticTag.QuestSpeedUp, CouseBoatNow, null, Train.instance.gameObject);
        });

        int i = 0;
        rewardItems.Clear();
        foreach (var item in Player.Current.Quests.TrainBonus)
        {
            var prefab = (ItemPrefab) rewardItems.getElement(i++, true);
            // Each bonus set is shown by its first tool or resource item, falling back to the
            // set's first item.
            var rewardItem = item.ToList().Find(x => x.Category == ItemCategory.Tool || x.Category == ItemCategory.Resource);
            if (rewardItem != null)
            {
                prefab.Init(rewardItem.id, rewardItem.Count.ToString());
            }
            else
            {
                prefab.Init(item[0].id, item[0].Count.ToString());
            }
        }

        base.OnOpen();
    }

    public override void OnClose()
    {
        closeButton.onClick.RemoveAllListeners();
        couseNowButton.onClick.RemoveAllListeners();
        base.OnClose();
    }

    private void CouseBoatNow()
    {
        manager.SpeedUpTrain();
        Close();
    }
}
