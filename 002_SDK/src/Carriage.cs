/*
 * Runs one wagon of the train: its animation, the task counter or reward marker shown on it, and
 * what a tap on it does. Train calls Go on every carriage when it starts or stops moving, and
 * calls NeedItem, HaveReward or Clear while it fills the carriages. Stop stores camelState, and Go
 * reads it to keep the reward pose while the train stands still. A tap either takes the train
 * reward or pays for the task item. Open hands out the rewards and can make Train rebuild all
 * carriages. An item-update subscription keeps the counter current until Clear removes it.
 */
using Mimenia.SDK;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Quests;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Carriage : MonoBehaviour, IClickable, IEventSystemHandler
{
    public int Index;

    public Animator MyAnimatror;
	public GameObject ImageGold;
	public Collider MyCollider;
	public Text Text;
	public Image Icon;
    
	private const string CloseAnimName = "stay_takes";
	private const string OpenAnimName = "stay_give";
	private const string GoAnimName = "go";
    private const string SpeedUpGoAnimName = "run";
    private const string StopAnimName = "stay_wait";
	private const string GotovAnimName = "stay_money";
    
    /// <summary>
    /// Records whether the last Stop showed rewards, so a later Go call on a standing train brings
    /// back the same pose.
    /// </summary>
    private CamelState camelState;

    private Mimenia.SDK.Items.Item[] _myRewards;

    private bool _isGoing
    {
        get
        {
            return Train.IsGoing;
        }
    }

    /// <summary>
    /// Looks up the task for this slot by Index in the train quest, and yields null when the quest
    /// has too few tasks; with 2 tasks, Index 3 gets null.
    /// </summary>
    private OtherQuestTask _myTask
    {
        get
        {
            return Mimenia.SDK.Player.Active.Quests.TrainQuest.tasks.Length > Index
                ? Mimenia.SDK.Player.Active.Quests.TrainQuest.tasks[Index]
                : null;
        }
    }
    
    /// <summary>
    /// Метод начала движения вагона
    /// </summary>
	public void Go()
	{
        // Train calls Go on every carriage also when the train stops and IsGoing is false; the
        // carriage then falls back to Stop and keeps the reward pose if it had one.
        if (!_isGoing)
        {
			Stop(camelState == CamelState.stay_money);
            return;
        }
        Clear();
        // A zero crossfade duration switches the animation at once.
        MyAnimatror.CrossFade(Train.IsSpeedUp ? SpeedUpGoAnimName : GoAnimName, 0);
    }

    /// <summary>
    /// Метод закрытия вагона
    /// </summary>
    public void Close()
	{
        MyAnimatror.CrossFade(CloseAnimName, 0);
        Clear();
    }

    /// <summary>
    /// Метод открытия вагона
    /// </summary>
	public void Open()
	{
        ImageGold.SetActive(false);
        if (_isGoing)
        {
            MyAnimatror.CrossFade(GoAnimName, 0);
        }
        // Rewards go out before the carriages are rebuilt; the check passes only once no rewards
        // are left, so InitCarriages then gives the carriages tasks, not rewards.
        Player.Active.Quests.GiveReward(_myRewards, Index);
        Clear();
        if (Player.Active.Quests.CheckTrainReward())
        {
            Train.instance.InitCarriages();
        }
        // Dropping the rewards makes OnTap stop treating this carriage as one that holds a reward.
        _myRewards = null;
	}

    /// <summary>
    /// Метод остановки вагонов
    /// </summary>
    public void Stop(bool haveRewards = false)
	{
		// Without rewards the task counter is refreshed, except for an unavailable task; a null
		// task still reaches InitTask, which returns at once.
		camelState = haveRewards ? CamelState.stay_money : CamelState.stay_wait;
        if (!_isGoing)
        {
            if (!haveRewards)
            {
                if (_myTask == null || _myTask.State != OtherQuestState.unavailable)
                {
                    InitTask();
                }
            }
            MyAnimatror.CrossFade(haveRewards ? GotovAnimName : StopAnimName, 0);
            ImageGold.SetActive(haveRewards);
			// When rewards are shown, the marquee's chest plays "wait"; whenever the train stands,
			// the marquee's view object plays "off".
			EntityMarquee entityMarquee = Mimenia.SDK.Player.Active.Entities.GetEntity<EntityMarquee>();
			if (haveRewards && entityMarquee.Chest != null)
			{
				Animator chestAnimator = entityMarquee.Chest.GetComponentInChildren<Animator>();
				chestAnimator.Play("wait");
			}
			if (entityMarquee.ViewObject != null)
			{
				Animator viewAnimator = entityMarquee.ViewObject.GetComponentInChildren<Animator>();
				if (viewAnimator != null)
				{
					viewAnimator.Play("off");
				}
            }
        }
    }

    /// <summary>
    /// Метод проверки требуемого итема
    /// </summary>
    /// <param name="task">Задача по итему</param>
    public void NeedItem(OtherQuestTask task = null)
    {
        // The rewards are dropped first, so a tap on this carriage goes to the task branch.
        _myRewards = null;
        Stop(false);
        if (task == null)
            return;
        
        // An unavailable task closes the carriage instead of showing a counter.
        if (task.State == OtherQuestState.unavailable)
        {
            Close();
            return;
        }
        InitTask();
        // Subscribed once, however often the task is given again; Clear removes it.
        Mimenia.SDK.Player.Active.Items.ItemsUpdatedEvent -= ItemUpdate;
        Mimenia.SDK.Player.Active.Items.ItemsUpdatedEvent += ItemUpdate;
    }

    /// <summary>
    /// Метод инициализации задачи
    /// </summary>
    private void InitTask()
    {
        if (_myTask == null)
            return;
        Item item = _myTask.Item;
        int needItemCount = item.Count;
        int haveItemCount = Mimenia.SDK.Player.Active.Items.ItemCount(item.id);
        Icon.transform.parent.gameObject.SetActive(true);
        Icon.sprite = item.Data.icon;
        // Three owned of five needed shows "3/5" in the bad color; at five or more the text turns
        // to the good color.
        Text.text = haveItemCount + "/" + needItemCount;
        Text.color = haveItemCount >= needItemCount ? ItemPrefab.GoodColor : ItemPrefab.BadColor;
    }

    /// <summary>
    /// Метод обновления итемов
    /// </summary>
    void ItemUpdate(int pid, int pcount, StatisticTag pStatisticTag)
    {
        // Item changes are ignored while the active player is not the current one.
        if (!Mimenia.SDK.Player.Active.IsCurrent())
        {
            return;
        }
        if (_myTask == null)
        {
            // Once the slot has no task, the handler removes itself from the event.
            Mimenia.SDK.Player.Active.Items.ItemsUpdatedEvent -= ItemUpdate;
            return;
        }
        InitTask();
    }

    /// <summary>
    /// Метод получения награды
    /// </summary>
    /// <param name="rewards">Награды</param>
    public void HaveReward(Mimenia.SDK.Items.Item[] rewards)
    {
        // Stop(true) runs first, so its InitTask branch is skipped and the reward pose is shown;
        // after that the counter is hidden.
        Stop(true);
        _myRewards = rewards;
        Icon.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Метод очистки
    /// </summary>
    public void Clear()
	{
        Mimenia.SDK.Player.Active.Items.ItemsUpdatedEvent -= ItemUpdate;
        Icon.transform.parent.gameObject.SetActive(false);
    }

	private void Awake()
	{
        // Held rewards are dropped before any player loads, so none are left over from before the
        // load.
        Player.OnBeforeLoad += Reset;
    }

	private void OnDestroy()
	{
		Player.OnBeforeLoad -= Reset;
		Mimenia.SDK.Player.Active.Items.ItemsUpdatedEvent -= ItemUpdate;
	}

	private void Reset(Player _player, bool _b)
	{
        _myRewards = null;
    }

	public void OnTap()
	{
        if (!Mimenia.SDK.Player.Active.IsCurrent())
        {
            return;
        }
        // Held rewards take priority over the task.
        if (_myRewards != null)
        {
			Mimenia.SDK.Player.Active.Quests.TakeTrainReward();
        }
        else if (_myTask != null && _myTask.State != OtherQuestState.unavailable)
        {
			// LoadItemClick is passed to Pay as a callback.
			Payment.Pay(_myTask.Item, StatisticTag.LoadItem, LoadItemClick, null, gameObject);
        }
    }

    /// <summary>
    /// Метод открытия вагона из за кристала
    /// </summary>
    public void TakeReward()
	{
        // Only plays the give animation; Open is the method that hands out the rewards.
        MyAnimatror.CrossFade(OpenAnimName, 0);
    }

    /// <summary>
    /// Метод обработки оплаты заказа на склад
    /// </summary>
    private void LoadItemClick()
	{
		// Removes the task's item count from the drop container by passing a negative amount, then
		// lets the quest manager check the tasks; when that check returns false, the carriage
		// closes.
		DropContainer.Instance.Use(_myTask.Item.id, -_myTask.Item.Count);
		if (!Mimenia.SDK.Player.Active.Quests.CheckCarriegesTasks(_myTask))
			Close();
	}
}
