/*
 * Runs the player's quest progression and several timed side activities from one component. Four
 * QuestList instances (character, story, special, generic) choose and start quests. New quests go
 * into a shared pending queue ordered by category priority, and a cap limits how many run at once
 * across all lists. Quests placed in pendingReward are paid out by GetReward, and ones stopped
 * without being marked complete are paid when they stop. The train and steamship keep timers where
 * a positive value is the clock time a docked vehicle leaves and a negative value is minus the
 * clock time a travelling one arrives, polled once a second by coroutines; delivery car quests are
 * generated from item stock and kept on a cooldown after deletion. A festival sets a static
 * multiplier for a fixed time, and Serialize/Deserialize persist the lists, car quests, train
 * rewards and ship state, with BeforeDeserialize first stopping running quests and coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using Mimenia.SDK;
using JetBrains.Annotations;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Tutorial;
using UnityEngine;
using SDK = Mimenia.SDK;

public class CBQuestManager : PlayerStored
{

    public const string NameShort = "qm";
    public const string NameFull = "Quests";

    /// <summary>
    /// Предустановленная награда при первом появлении 
    /// </summary>
	[Tooltip("Предустановленная награда при первом появлении")]
	[SerializeField]
    List<PremadeQuestItems> firstReward;

    /// <summary>
    /// Serialized backing value; OnStart re-applies it through the IsEnabled setter so the lists
    /// start or stop to match the loaded value.
    /// </summary>
    [Candlelight.PropertyBackingField("IsEnabled")]
    [SerializeField] private bool isEnabled;
    /// <summary>
    /// Включен ли менеджер. Если false, то квесты не выдаются.
    /// </summary>
    public bool IsEnabled
    {
        get
        {
            return isEnabled;
        }
        set
        {
            isEnabled = value;
            // Turning on asks every list to start quests up to its limits; turning off destroys
            // each list's running quest instances through Stop, while completed and queued records
            // stay.
            if (value)
            {
                foreach (QuestList questList in AllQuests)
                {
                    questList.Begin();
                }
            }
            else
            {
                foreach (QuestList questList in AllQuests)
                {
                    questList.Stop();
                }
            }
        }
    }

    public QuestList[] AllQuests
    {
        get
        {
            // Builds a fresh array on each read; the order Character, Story, Special, Generic is
            // the order in which QuestPendingBegin offers a pending quest and in which the lookup
            // helpers return their first match.
            return new[] { QuestsCharacter, QuestsStory, QuestsSpecial, QuestsGeneric};
        }
    }

    /// <summary>
    /// Максимальное число активных квестов по всем спискам
    /// </summary>
    [Tooltip("Максимальное число активных квестов по всем спискам")]
    public int MaxQuestsActive = 3;

    /// <summary>
    /// Running quest instances across all four lists; each list adds and removes its own instances
    /// here, and this count plus questsQueued is measured against MaxQuestsActive.
    /// </summary>
    List<QuestActionsOrder> activeQuests = new List<QuestActionsOrder>(5);

    /// <summary>
    /// Выполняются в случайном порядке. Перезапускается при завершении.
    /// </summary>
    [Tooltip("Выполняются в случайном порядке. Перезапускается при завершении.")]
    public QuestList QuestsGeneric = new QuestList(QuestCategory.Generic);
    /// <summary>
    /// Выполняются линейно один раз.
    /// </summary>
    [Tooltip("Выполняются линейно один раз.")]
    public QuestList QuestsStory = new QuestList(QuestCategory.Story);
    /// <summary>
    /// Выполняются линейно один раз.
    /// </summary>
    [Tooltip("Выполняются линейно один раз.")]
    public QuestList QuestsCharacter = new QuestList(QuestCategory.Character);
    /// <summary>
    /// Выполняются линейно один раз.
    /// </summary>
    [Tooltip("Выполняются линейно один раз.")]
    public QuestList QuestsSpecial = new QuestList(QuestCategory.Special);

    /// <summary>
    /// Indexed by the integer value of QuestCategory; PendingEnqueue ranks a higher number earlier
    /// in questsQueued. A category value outside 0 to 3 would throw IndexOutOfRangeException.
    /// </summary>
    int[] categoryPriorities = new[]{0, 3, 2, 1}; // Искуственные приоритеты

    /// <summary>
    /// Static events raised from instance code and from QuestList, so their subscribers are shared
    /// by every manager.
    /// </summary>
    public static event System.Action<QuestData> OnQuestPending;

    public static event System.Action<QuestActionsOrder> OnQuestBegin;
    public static event System.Action<QuestActionsOrder, QuestActions> OnQuestStage;

    public static event System.Action<QuestActions, QuestLogic> OnQuestUpdateProgress;

    public static event System.Action<QuestActionsOrder> OnQuestComplete;

    /// <summary>
    /// Head of the shared pending queue, or null while it is empty; PendingEnqueue keeps the
    /// highest priority there.
    /// </summary>
    public QuestData QuestPending {
        get {
            return questsQueued.First(null);
        }
    }

    /// <summary>
    /// Static constructor: these subscriptions are made once per type, not per instance, and the
    /// handlers touch only static state.
    /// </summary>
    static CBQuestManager()
    {
        // Forwards every global objective update, with the objective's Root cast to QuestActions
        // (null when Root is another type, because of as).
        QuestLogic.OnGlobalProgressUpdate += _logic => OnQuestUpdateProgress.Execute(_logic.Root as QuestActions, _logic);

        // Each festival start resets the swipe counter and plays fireworks once.
        OnFestivalStart += () =>
        {
            Swipes = 0;
            FestivalFireworks.Play();
        };

        Mimenia.SDK.Entities.EntityProducer.OnCollect += _producer =>
        {
            // Only counts while a festival multiplier above 1 is in effect; every tenth collection
            // plays fireworks and restarts the count, e.g. collections 1 to 9 just count and the
            // 10th fires.
            if (currentFestivalMultiplier > 1f)
            {
                if (++Swipes >= 10)
                {
                    FestivalFireworks.Play();
                    Swipes = 0;
                }
            }
        };
    }

    private void Awake()
    {
        // Only the current player's manager runs; others are deactivated before any of the
        // subscriptions below are made.
        if (!Player.IsCurrent())
        {
            gameObject.SetActive(false);
            return;
        }

        // OnBegin fires from Begin just before GetNext when the list has nothing active or
        // completed, so the fresh order applies to that first pick.
        QuestsGeneric.OnBegin += () => QuestsGeneric.Shuffle();
        // When the generic list ends, its completed set is cleared and Begin is scheduled after a
        // delay of 60 * 60 through CallTimeoutByClock, giving the restart described on
        // QuestsGeneric.
        QuestsGeneric.OnEnd += () => 
        {
            QuestsGeneric.EraseProgress();
            this.CallTimeoutByClock(() => QuestsGeneric.Begin(), 60 * 60);
        };
        
        // Player.OnLoaded runs OnStart, which applies IsEnabled and starts the train and ship
        // timers; a level-up animation starts the lists with timeouts ignored.
        Player.OnLoaded += OnStart;
        Player.OnLevelUpAnimation += OnStartNoTimeout;
    }
    
    /// <summary>
    /// Квесты, готовые к запуску
    /// </summary>
    readonly List<QuestData> questsQueued = new List<QuestData>();

    void OnEnable()
    {
        // Any finished tutorial lets every list try again to fill its free slots.
        TutorialBase.OnGlobalStopEvent += OnTutorEnd;
    }
    
    void OnDisable()
    {
        TutorialBase.OnGlobalStopEvent -= OnTutorEnd;
    }

    void OnTutorEnd(TutorialBase _tutorialBase)
    {
        foreach (QuestList questList in AllQuests)
        {
            questList.Begin();
        }
    }

    /// <summary>
    /// Добавляет квест в очередь на запуск через pendingTime
    /// </summary>
    /// <param name="_data"></param>
    public void PendingEnqueue(QuestData _data)
    {
        // Remembers the old head so OnQuestPending fires only when the head actually changes.
        QuestData oldPending = questsQueued.First(null);

        if (questsQueued.Count > 0)
        {
            bool inserted = false;
            // Scans from the tail for the last entry whose category outranks the new one and
            // inserts right after it; if none outranks it, it goes to the front. With priorities
            // [3, 2] and a new 2, the scan passes the 2, stops at the 3 and gives [3, new 2, old
            // 2], so among equal priorities the newest is ahead.
            for (int i = questsQueued.Count - 1; i >= 0; i--)
            {
                QuestData quest = questsQueued[i];
                if (categoryPriorities[(int) quest.Category] > categoryPriorities[(int) _data.Category])
                {
                    questsQueued.Insert(i + 1, _data);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
                questsQueued.Insert(0, _data);
        }
        else
        {
            questsQueued.Add(_data);
        }

        QuestData newPending = questsQueued.First(null);
        // Fires only when the insert displaced the head; an insert behind the head stays silent.
        if (newPending != oldPending)
            OnQuestPending.Execute(newPending);
    }

    public bool QuestPendingBegin()
    {
        // Empty queue: logs and returns false without touching any list.
        if (questsQueued.Count == 0)
        {
            Debug.LogError("Trying to begin NULL quest!");
            return false;
        }

        // Prefers the quest the notification popup currently shows if it is queued; Find returns
        // null when there is no match, and ?? falls back to the head.
        QuestData q = questsQueued.Find(x => x == UIQuestNotification.Instance.Quest) 
            ?? questsQueued.First(null);
            
        // Removed before any list is tried, so a quest that every list refuses is no longer queued
        // when false is returned.
        questsQueued.Remove(q);

        foreach (QuestList t in AllQuests)
        {
            // BeginPending only accepts a quest in that list's Quests and with room under both the
            // list's and the global limits; the first list that accepts starts it.
            if (t.BeginPending(q))
            {
                // Announces the next head, then lets every list fill the room freed in the pending
                // queue.
                if (questsQueued.Count > 0)
                    OnQuestPending.Execute(QuestPending);

                foreach (QuestList questList in AllQuests)
                {
                    questList.Begin();
                }
                return true;
            }
        }
        return false;
    }


    #region Rewards
    
    /// <summary>
    /// За квестом ждут награды
    /// </summary>
    public static event System.Action<QuestData> OnQuestWaitForClaim;

    public static event System.Action<QuestData, List<Mimenia.SDK.Items.Item>> OnQuestClaimed;

    /// <summary>
    /// Список квестов, ожидающих награду игрока
    /// </summary>
    readonly List<QuestActionsOrder> pendingReward = new List<QuestActionsOrder>();

    /// <summary>
    /// Returns the live list, so callers see and can change the manager's state directly.
    /// </summary>
    public List<QuestActionsOrder> GetRewardsPending()
    {
        return pendingReward;
    }

    /// <summary>
    /// Принимает награду за выполненный квест.
    /// </summary>
    /// <param name="_activeQuest">Квест</param>
    public void PutReward(QuestActionsOrder _activeQuest)
    {
        // Null is ignored; the same quest added twice stays in the list twice, and GetReward
        // removes one entry per claim.
        if (_activeQuest == null)
            return;
        
        pendingReward.Add(_activeQuest);
        OnQuestWaitForClaim.Execute(_activeQuest.OwnerQuest);
    }
    
    /// <summary>
    /// Забирает награду за квест
    /// </summary>
    /// <param name="_quest">Квест</param>
    /// <param name="_rewards">Выходной массив с наградами, которые были выставлены в задании.</param>
    /// <returns>True, если квест завершен</returns>
    public bool GetReward(QuestActionsOrder _quest, List<Mimenia.SDK.Items.Item> _rewards = null)
    {
        // A missing quest or one without an active stage is refused; only a non-null quest with no
        // stage is logged.
        if (_quest == null || _quest.Active == null)
        {
            if (_quest != null)
                Debug.LogError("Trying to get reward for quest " + _quest.name + ", but it's inacive!");
            return false;
        }

        // The output list is cleared up front, so it is empty whenever false comes back before the
        // payout.
        if (_rewards != null)
            _rewards.Clear();

        bool allWasComplete = _quest.Active.IsComplete();
        // Если что-то не завершено
        if (!allWasComplete)
            return false;

        // Если ждет награду, то выдаем ее.
        if (pendingReward.Contains(_quest))
        {
            // Rewards are copied to the caller before AddItems; if the inventory refuses them,
            // false is returned with _rewards filled but the quest still pending, so it can be
            // claimed again.
            List<Mimenia.SDK.Items.Item> rews = _quest.Active.GetReward();
            if (_rewards != null)
                _rewards.AddRange(rews);

            if (!Player.Current.Items.AddItems(rews, null, Mimenia.SDK.Plugins.StatisticTag.QUEST))
                return false;

            OnQuestClaimed.Execute(_quest.OwnerQuest, rews);

            pendingReward.Remove(_quest);
        }
        // Marked complete even when it was not waiting in pendingReward. The stop handler set up
        // in QuestList.BeginQuest pays rewards only for instances not marked complete, so this
        // keeps the stop from paying a second time.
        _quest.IsComplete = true;

        return true;
    }
    #endregion

    #region Request helper
    /// <summary>
    /// Этот квест уже в работе?
    /// </summary>
    /// <param name="_quest"></param>
    /// <returns></returns>
    public bool IsPlaying(QuestData _quest)
    {
        // True as soon as any list has a running instance of this quest; queued or pending quests
        // do not count.
        foreach (QuestList questList in AllQuests)
        {
            if (questList.GetActive(_quest) != null)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Этот квест уже выполнен?
    /// </summary>
    /// <param name="_quest"></param>
    /// <returns></returns>
    public bool IsComplete(QuestData _quest)
    {
        // Looks only at each list's completed set; a running instance that is already finished
        // counts only once it has stopped and been recorded.
        foreach (QuestList questList in AllQuests)
        {
            if (questList.IsComplete(_quest))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Этот квест уже активен или выполнен?
    /// </summary>
    /// <param name="_quest"></param>
    /// <returns></returns>
    public bool IsPlayingOrComplete(QuestData _quest)
    {
        foreach (QuestList questList in AllQuests)
        {
            if (questList.GetActive(_quest) != null || questList.IsComplete(_quest))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Выдает квест, если он активен
    /// </summary>
    /// <param name="_quest"></param>
    /// <returns></returns>
    public QuestActionsOrder GetActive(QuestData _quest)
    {
        // Returns the first running instance in AllQuests order, or null.
        foreach (QuestList questList in AllQuests)
        {
            QuestActionsOrder active = questList.GetActive(_quest);
            if (active != null)
                return active;
        }
        return null;
    }

    #endregion

    #region Train Quests

    /// <summary>
    /// The timers keep their state in the sign: SendTrain stores minus the arrival time while the
    /// train travels, and SummonTrain stores the departure time while it is docked. The absolute
    /// value is the moment that matters either way, e.g. -5000 and 5000 both give 5000.
    /// </summary>
    public long AbsTrainTimer
    {
        get { 
            return currentTrainTimer > 0 ?  currentTrainTimer : -1 * currentTrainTimer;
        }
    }

    /// <summary>
    /// Время паровоза в дороге после сбора награды в секундах
    /// </summary>
    [Tooltip("Время паровоза в дороге после сбора награды в секундах")]
    public int TrainWaitTime;
    /// <summary>
    /// Docked time used by SummonTrain and by UpdateTrainTime when the dock time runs out; the
    /// inspector field TrainWaitTime serves instead as travel time for a train sent without
    /// rewards.
    /// </summary>
    private int _trainWaitTime = 3600;

    /// <summary>
    /// Количество вагонов
    /// </summary>
    [Tooltip("Количество вагонов")]
    public int trainCarriageCount = 1;

    /// <summary>
    /// Зависимость времени паравоза в дороге от количества выполненых квестов
    /// </summary>
    [Tooltip("Зависимость времени паравоза в дороге от количества выполненых квестов")]
    public List<TrainTimeByQuestNumber> TrainTimeInRoad = new List<TrainTimeByQuestNumber>();
    /// <summary>
    /// Count of train rewards taken through TakeTrainReward; it selects the TrainTimeInRoad entry
    /// and enables the camera focus in TrainReturn when it equals 1. Saved as doneCount.
    /// </summary>
    int doneQuestCount = 0;

    /// <summary>
    /// Needs both the camelcade appear level and a repaired marquee entity.
    /// </summary>
    [HideInInspector] public bool TrainUnlocked  { get { 
            return Player.Current.level >= Player.CamelcadeQuests.appearLevel
            && Player.Entities.GetEntity<EntityMarquee>().IsRepaired;
    } }

    /// <summary>
    /// -1 is the default and also what Deserialize uses when nothing was saved; UpdateTrainTime
    /// reads it as a finished trip and summons the train.
    /// </summary>
    [HideInInspector] public long currentTrainTimer = -1;

    OtherQuestInfo _trainQuest;

    /// <summary>
    /// Lazily builds a new train quest when there is none or it has no tasks, e.g. after SendTrain
    /// cleared it or a load produced an empty one.
    /// </summary>
    public OtherQuestInfo TrainQuest
    {
        get
        {
            if (_trainQuest == null || _trainQuest.tasks.Length < 1)
            {
                _trainQuest = GenerateTrainQuestInfo();
            }
            return _trainQuest;
        }
    }
    EntityMarquee _mrq;

    /// <summary>
    /// Cached lookup; Unity's overloaded == also treats a destroyed entity as null, so the entity
    /// is looked up again in that case.
    /// </summary>
    EntityMarquee mrq{
        get {
            if (_mrq == null) {
                _mrq = Player.Entities.GetEntity<EntityMarquee>();
            }
            return _mrq;
        }
    }

    /// <summary>
    /// One item group per entry, filled from the train quest's rewards on departure or from
    /// firstReward on repair; GiveReward removes a group by reference once paid, and Serialize
    /// saves what remains.
    /// </summary>
    [HideInInspector] public List<Mimenia.SDK.Items.Item[]> TrainBonus = new List<Mimenia.SDK.Items.Item[]>();
	#region Events
    
    public event System.Action OnTrainSend;
    public event System.Action OnTrainReturn;
    public event System.Action OnTrainReward;
    public event System.Action OnTrainTask;
    
    #endregion
    public void SpeedUpTrain()
    {
        SummonTrain(true);
    }

    /// <summary>
    /// Arrival callback handed to Train.instance.SummonTrain.
    /// </summary>
    void TrainReturn()
    {
        // Points the camera at the camelcade target only after the first taken reward, while
        // bonuses wait and camera movement is not restricted.
        if (doneQuestCount == 1 && TrainBonus.Count > 0 && !GameCamera.GetRestrictions().CheckFlag(GameCamera.Restrictions.Move)) {
            GameCamera.instance.ShowObject( Player.Current.CamelcadeQuests.GetTarget().ViewObjectTransform);
        }
        
        // SendTrain cleared the quest on departure, so a fresh one is built here before the
        // carriages are initialised.
        if (_trainQuest == null)
        {
            _trainQuest = GenerateTrainQuestInfo();
        }
        Train.instance.InitCarriages();
        OnTrainReturn.Execute();
    }

    public void GiveReward(Mimenia.SDK.Items.Item[] items, int carriageIndex) {
        if (items == null)
            return;

        // Tools and resources are shown dropping at the marquee chest when there is one; other
        // items come from the given carriage, or from no object when the index is beyond the
        // carriage array.
        GameObject storageUiGO = mrq.Chest != null ? mrq.Chest.gameObject : null;

        foreach(Mimenia.SDK.Items.Item item in items)
        {
            if (item.Category == Mimenia.SDK.Items.ItemCategory.Tool || item.Category == Mimenia.SDK.Items.ItemCategory.Resource)
            {
                Player.Current.Items.AddItem(item, storageUiGO, Mimenia.SDK.Plugins.StatisticTag.QUEST, Mimenia.SDK.Items.ProcessMethod.Reject, Mimenia.SDK.Items.DisplayType.Drop);
                
            }
            else
            {
                Player.Current.Items.AddItem(item, 
                    Train.instance.Carriages.Length > carriageIndex ?
                    Train.instance.Carriages[carriageIndex].gameObject : null,
                    Mimenia.SDK.Plugins.StatisticTag.QUEST, Mimenia.SDK.Items.ProcessMethod.Reject);
            }
        }

        // Removes by reference, so the array must be the same instance stored in TrainBonus.
        TrainBonus.Remove(items);
        
    }
    
    /// <summary>
    /// Fires OnTrainReward while groups are unpaid, and returns true only once every group has been
    /// handed out.
    /// </summary>
    public bool CheckTrainReward()
    {
        if (TrainBonus.Count > 0)
        {
            OnTrainReward.Execute();
        }
        return TrainBonus.Count < 1;

    }

	public void SendTrain(bool haveRewards = true) {
		// Check out for null items.
		for (int i = TrainQuest.rewards.Count - 1; i >= 0; i--) {
			// Walks backwards so removing an entry does not skip the next one.
			Mimenia.SDK.Items.Item[] arr = TrainQuest.rewards [i];
			if (arr == null) {
				TrainQuest.rewards.Remove (arr);
			}
		}
		
        // Copies the group list, not the arrays, so TrainBonus keeps the same item arrays while
        // the quest object is dropped; the next TrainQuest read or TrainReturn builds a new quest.
        TrainBonus = new List<Mimenia.SDK.Items.Item[]>(TrainQuest.rewards);
        _trainQuest = null;

        OnTrainSend.Execute();
        Mimenia.SDK.Quests.QuestManagerBasic.OnCompleteQuestType(QuestType.FinishCamelcadeTask);

        // Stores a negative timer (travelling). With rewards, the travel time is the Time of the
        // last TrainTimeInRoad entry, in list order, whose QuestNumber is at most doneQuestCount:
        // entries {0: 600}, {3: 1800} and doneQuestCount 4 give 1800. If no entry matches,
        // FindLast returns the default struct and the time is 0, so the train is summoned on the
        // next tick.
        currentTrainTimer = haveRewards ? -(SDK.Tools.Clocks.time + TrainTimeInRoad.FindLast(x => doneQuestCount >= x.QuestNumber).Time) : -(SDK.Tools.Clocks.time + TrainWaitTime);

        Train.instance.SendTrain();
    }

    /// <summary>
    /// Positive timer: the train stays docked for _trainWaitTime from now, and TrainReturn runs
    /// when it arrives.
    /// </summary>
    public void SummonTrain(bool speedUp = false) {
        currentTrainTimer = SDK.Tools.Clocks.time + _trainWaitTime;
        Train.instance.ResetStatus();
        Train.instance.SummonTrain(TrainReturn, speedUp);
    }

    public void RepairedTrain()
    {
        // Started and stopped by name, the form StopCoroutine(string) needs, so repeated calls
        // leave only one timer loop running; OnStart starts it the same way.
        StopCoroutine("UpdateTrainTime");
        StartCoroutine("UpdateTrainTime");
        
        SummonTrain(true);

        Player.Current.Quests.TrainBonus = new List<Mimenia.SDK.Items.Item[]>();
        // Each firstReward entry becomes one group of the starting bonus.
        foreach(PremadeQuestItems arr in firstReward) {
            TrainBonus.Add(arr.Items);
        }
    }

    public string GetTrainTime()
    {   
        // Remaining time in either state: the clock time subtracted from the absolute timer,
        // formatted by SecToTime.
        return SDK.Tools.Clocks.SecToTime(AbsTrainTimer - SDK.Tools.Clocks.time);
    }

    IEnumerator UpdateTrainTime()
    {
        while(true)
        {
            
            // Waits one second at a time while the timer, docked or travelling, lies in the
            // future. The non-short-circuit & gives the same result as && here, since neither side
            // has effects.
            if((currentTrainTimer > 0 & (currentTrainTimer > SDK.Tools.Clocks.time))
                || (currentTrainTimer < 0 & (-1 * currentTrainTimer > SDK.Tools.Clocks.time)))
            {
                yield return new WaitForSeconds(1f);
            } 
            else if(currentTrainTimer > 0)
            {
                
                // Docked time ran out: the train stays and its dock time restarts, so it leaves
                // only through SendTrain. The loop then re-checks without yielding and finds the
                // new time in the future.
                currentTrainTimer = SDK.Tools.Clocks.time + _trainWaitTime;
            }
            else
            {

                // Travel time ran out, or the timer is 0 or -1: the train is summoned, which also
                // sets a positive timer so the next pass waits again.
                SummonTrain();
            }

        }
    }

    /// <summary>
    /// Проверяет квест паровоза по выполненым заданиям в порезанном ему квесте
    /// </summary>
    /// <param name="myTask"></param>
    /// <returns></returns>
    public bool CheckCarriegesTasks(OtherQuestTask myTask)
    {
        // Marks done every train task that asks for the same item id, so two tasks for one item
        // both complete.
        foreach (OtherQuestTask task in TrainQuest.tasks)
        {

            if (task.Item.id == myTask.Item.id)
            {
                task.Quest.SetTaskDone(task);
            }
        }

        OnTrainTask.Execute();

        // When all tasks are done the train leaves at once with rewards, and true tells the caller
        // it left.
        if(TrainQuest.CheckTasksDone())
        {
            SendTrain();
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Переносит награду за выполнение квеста на хранилище
    /// </summary>
    public void TakeTrainReward()
    {
        if (TrainBonus.Count < 0)
        {
            return;
        }
        // Flattens all groups to check storage room for the whole bonus at once; if it does not
        // fit, nothing is taken and the storage extension dialog opens.
        List<Mimenia.SDK.Items.Item> allItems = new List<Mimenia.SDK.Items.Item>();
        foreach(Mimenia.SDK.Items.Item[] items in TrainBonus)
        {
            allItems.AddRange(items);
        }
        if (!Player.Current.Items.CanAddItems(allItems))
        {
            UIExtendStorageInterface.Show();
            return;
        }
        // Each carriage hands over its own part. The chest animation and the doneQuestCount
        // increment follow, and the higher count can select a later TrainTimeInRoad entry on the
        // next departure.
        foreach(Carriage crg in Train.instance.Carriages)
        {
            crg.TakeReward();
        }

        if (mrq.Chest != null)
        {
            Animator anim = mrq.Chest.GetComponentInChildren<Animator>();
            anim.Play("collect");
        }
        doneQuestCount++;
    }

    public OtherQuestInfo GenerateTrainQuestInfo()
    {
        // camelcadeGenerators selects the TaskDatabase entry passed to GenerateQuestMulti.
        return Player.CamelcadeQuests.GenerateQuestMulti(TaskDatabase.instance[camelcadeGenerators], 3);
    }
    public static event System.Action OnFestivalStart;
    public static event System.Action OnFestivalEnd;
    #endregion

    #region Festival

    /// <summary>
    /// Static counter shared with the static constructor's collect handler.
    /// </summary>
    private static int Swipes;

    /// <summary>
    /// Множитель ресурсов от фестиваля
    /// </summary>
    [Tooltip("Множитель ресурсов от фестиваля")]
    public float festivalMultiplier = 1.0f;

    /// <summary>
    /// Время работы фестиваля
    /// </summary>
    [Tooltip("Время работы фестиваля")]
    public int festivalTime = 60 * 60;

    /// <summary>
    /// Доп. время работы фестиваля в секундах
    /// </summary>
    [Tooltip("Доп. время работы фестиваля в секундах")]
    public int addedFestivalTime = 30 * 60;

    /// <summary>
    /// Стоимость продления фестиваля defaultPrice + ((playerLevel - startLevel) / deltaLevel)*addedGem
    /// </summary>
    [Tooltip("Стоимость продления фестиваля defaultPrice + ((playerLevel - startLevel) / deltaLevel)*addedGem")]
    public int startLevel = 11;
    public int defaultPrice = 10;
    public int deltaLevel = 1;
    public int addedGem = 5;

    /// <summary>
    /// The price to extend the festival grows by addedGem every deltaLevel levels above startLevel,
    /// with integer division. Level 15 with the defaults gives 10 + (4 / 1) * 5 = 30, and level 11
    /// or lower gives 10. A deltaLevel of 0 throws DivideByZeroException above startLevel.
    /// </summary>
    public int FestivalSpeedUp {
        get {
            int level = Player.Current.level;
            return level > startLevel ? defaultPrice + ((level - startLevel) / deltaLevel)* addedGem : defaultPrice;
        }
    }

    /// <summary>
    /// Static, so shared by all managers; until a festival starts or ends it holds the float
    /// default 0, which the collect handler treats the same as no festival.
    /// </summary>
    [HideInInspector] public static float currentFestivalMultiplier { get; private set; }

    /// <summary>
    /// Resets to the neutral multiplier 1 and clears the end time, so IsFestivalActive reports
    /// false.
    /// </summary>
    public void EndFestival() {
        currentFestivalMultiplier = 1f;
        FestivalEndTime = 0;

        OnFestivalEnd.Execute();
    }

    /// <summary>
    /// Clock time the festival ends; it is marked NonSerialized and not written by Serialize, so it
    /// is not part of the saved data.
    /// </summary>
    [System.NonSerialized] public long FestivalEndTime;
    /// <summary>
    /// Also starts a FestTimer coroutine that ends the festival once the clock passes
    /// FestivalEndTime.
    /// </summary>
    public void StartFestival() {
        currentFestivalMultiplier = festivalMultiplier;
        FestivalEndTime = SDK.Tools.Clocks.time + festivalTime;
        OnFestivalStart.Execute();
        StartCoroutine(FestTimer());
        
    }

    IEnumerator FestTimer()
    {
        // Polls once per second, reusing one WaitForSeconds object.
        WaitForSeconds tm = new WaitForSeconds(1f);
        while (SDK.Tools.Clocks.time < FestivalEndTime)
        {
            yield return tm;
        }
        EndFestival();
    }

    public bool IsFestivalActive()
    {
        // Reads the current player's manager, not necessarily this instance.
        return Player.Current.Quests.FestivalEndTime > SDK.Tools.Clocks.time;
    }

    /// <summary>
    /// Sums reward counts per item id over all tasks: tasks paying 50 coins plus 5 experience and
    /// 30 coins give one coins item of 80 and one experience item of 5.
    /// </summary>
    public List<Mimenia.SDK.Items.Item> ProbableReward(OtherQuestInfo questInfo)
    {
        List<Mimenia.SDK.Items.Item> items = new List<Mimenia.SDK.Items.Item>();
        Dictionary<int, int> itemsIndex = new Dictionary<int, int>();

        //collect
        foreach (var item in questInfo.tasks)
        {
            foreach (var task in item.RewardItems)
            {
                if (itemsIndex.ContainsKey(task.id))
                {
                    itemsIndex[task.id] += task.Count;
                }
                else
                {
                    itemsIndex.Add(task.id, task.Count);
                }
            }
        }

        // Builds one Item per distinct id from the totals.
        foreach (var item in itemsIndex)
        {
            Mimenia.SDK.Items.Item newItem = new Mimenia.SDK.Items.Item(item.Key, item.Value);
            items.Add(newItem);
        }

        return items;
    }
    #endregion

    #region CarQuests

    #region inspector vars
    /// <summary>
    /// Итемы, необходимые для ремонта автостанции
    /// </summary>
    [Tooltip("Итемы, необходимые для ремонта автостанции")]
    public Mimenia.SDK.Items.Item[] DeliveryRepairItems;

    /// <summary>
    /// Уровень, необходимый для разблокирования автостанции
    /// </summary>
    [Tooltip("Уровень, необходимый для разблокирования автостанции")]
    public int CarUnlockedLevel; 
    
    [HideInInspector] public bool CarUnlocked { get { return CarUnlockedLevel <= Player.Current.level; } }

    /// <summary>
    /// Время генерации нового квеста в секундах
    /// </summary>
    [Tooltip("Время генерации нового квеста в секундах")]
    public long NewCarQuestTime = 60;

    /// <summary>
    /// Стоимость ускорения машинки в рубинах
    /// </summary>
    [Tooltip("Стоимость ускорения машинки в рубинах")]
    public int DeliverySpeedUpPrice = 1;

    /// <summary>
    /// Коэффициент для прибыли с одного итема
    /// </summary>
    [Tooltip("Коэффициент для прибыли с одного итема")]
    public float KoefCarItem = 1.0f;

    /// <summary>
    /// Количество наименований квестов
    /// </summary>
    [Tooltip("Количество наименований квестов")]
    public int DeliveryQuestNamesCount;

    [Tooltip("Настройки количества квестов и айтемов")]
    [SerializeField]
    List<LevelQuests> CarQuestsSettings = new List<LevelQuests>();

    [Tooltip("Итемы предустановленных квестов машинки")]
    [SerializeField]
    List<PremadeQuestItems> PremadeCarQuests = new List<PremadeQuestItems>();

    [Tooltip("Настройки специальных квестов доставки")]
    [SerializeField]
    List<SpecialQuest> SpechialCarQuests = new List<SpecialQuest>();
    /// <summary>
    /// Quest names still available to GenerateCarQuestInfo; each use removes one.
    /// </summary>
    [HideInInspector] public List<string> EnabledNames = new List<string>();
    #endregion
    
    /// <summary>
    /// Car quests offered at the station; RefreshCarQuests and Deserialize put the active one
    /// first, then those on cooldown, then the rest.
    /// </summary>
    public List<CarQuestInfo> CarQuests = new List<CarQuestInfo>();
    
    public CarQuestInfo ActiveCarQuest { get; set; }

    [HideInInspector] public bool DeliveryRepaired;
    
    [Tooltip("Максимальное количество квестов")]
    public int MaxCarQuestCount = 6;

    /// <summary>
    /// Car quests on cooldown, mapped to the clock time they went there; UpdateDeletedQuest counts
    /// NewCarQuestTime from that time.
    /// </summary>
    public Dictionary<CarQuestInfo, long> DeletedCarQuestsManager = new Dictionary<CarQuestInfo, long>();
    
    public static event System.Action OnDeliveryRepaired;
    public static event System.Action OnCarQuestDone;

    /// <summary>
    /// Fallbacks returned by the car quest lookups when the player's level is below every
    /// CarQuestsSettings bracket.
    /// </summary>
    int defaultQuestCount = 3;
    int defaultTypeCount = 3;
    int defaultItemCount = 3;
    /// <summary>
    /// Next PremadeCarQuests entry to hand out; saved as pcarIndex, so each premade quest is
    /// generated only once.
    /// </summary>
    int premadeIndex;

    public void RefreshCarQuests()
    {
        CarQuests.Clear();
        int count = 0;
        // The active quest and those on cooldown are kept, and only the slots left up to the
        // level's quest count get new quests, with overflow checks on. If those two already reach
        // the count, nothing is generated.
        if (Player.Current.Quests.ActiveCarQuest != null)
        {
            CarQuests.Add(ActiveCarQuest);
            count++;
        }

        foreach (KeyValuePair<CarQuestInfo, long> deleted in Player.Current.Quests.DeletedCarQuestsManager)
        {
            CarQuests.Add(deleted.Key);
            count++;
        }

        for (int i = count; i < Player.Current.Quests.GetCarQuestsCount(); i++)
        {
            CarQuests.Add(Player.Current.Quests.GenerateCarQuestInfo(true));
        }
    }

    public CarQuestInfo GetSpechialQuest()
    {
        foreach (CarQuestInfo quest in CarQuests)
        {
            if (quest.IsSpecialQuest)
                return quest;
        }
        return null;
    }

    public bool TryRepairDelivery(bool _forced = false)
    {
        // Already repaired returns true without charging.
        if (Player.Current.Quests.DeliveryRepaired)
            return true;

        // Items are taken from the inventory if possible. Otherwise, unless forced, the payment
        // dialog opens, its success callback re-enters with _forced, and false is returned for
        // now. On the forced call removal is still tried first, but its result no longer blocks
        // the repair.
        if (!Player.Current.Items.RemoveItems(Player.Current.Quests.DeliveryRepairItems, DeliveryStation.Instance.gameObject, Mimenia.SDK.Plugins.StatisticTag.REPAIR) && !_forced)
        {
            Payment.Pay(Player.Current.Quests.DeliveryRepairItems, Mimenia.SDK.Plugins.StatisticTag.REPAIR, () =>
            {
                TryRepairDelivery(true);
            }, null, DeliveryStation.Instance.gameObject);
            return false;
        }

        Player.Current.Quests.DeliveryRepaired = true;
        DeliveryStation.Instance.Init(true);
        if (OnDeliveryRepaired != null)
            OnDeliveryRepaired();

        return true;
    }

    /// <summary>
    /// Finds the bracket containing the player's level, read as if CarQuestsSettings is sorted by
    /// ascending Level: entry i matches when the level is at least its Level and below the next
    /// entry's. With Levels 1, 5, 10 and level 7, entry 1 is used; level 12 uses the last entry; a
    /// level below 1 falls back to defaultQuestCount.
    /// </summary>
    public int GetCarQuestsCount() {
        for (int i = 0; i < CarQuestsSettings.Count; i++) {
            if (Player.Current.level >= CarQuestsSettings[i].Level) {
                if (i + 1 >= CarQuestsSettings.Count || Player.Current.level < CarQuestsSettings[i + 1].Level) {
                    return CarQuestsSettings[i].QuestCount;
                }
            }
        }

        return defaultQuestCount;
    }

    /// <summary>
    /// Same bracket search as GetCarQuestsCount, returning the per-quest limit on item types.
    /// </summary>
    int GetMaxCarQuestTypeItems()
    {
        for (int i = 0; i < CarQuestsSettings.Count; i++)
        {
            if (Player.Current.level >= CarQuestsSettings[i].Level)
            {
                if (i + 1 >= CarQuestsSettings.Count || Player.Current.level < CarQuestsSettings[i + 1].Level)
                {
                    return CarQuestsSettings[i].MaxTypeCount;
                }
            }
        }

        return defaultTypeCount;
    }

    /// <summary>
    /// Same bracket search as GetCarQuestsCount, returning the per-type limit on item count.
    /// </summary>
    int GetMaxCarQuestItems()
    {
        for (int i = 0; i < CarQuestsSettings.Count; i++)
        {
            if (Player.Current.level >= CarQuestsSettings[i].Level)
            {
                if (i + 1 >= CarQuestsSettings.Count || Player.Current.level < CarQuestsSettings[i + 1].Level)
                {
                    return CarQuestsSettings[i].MaxItemCount;
                }
            }
        }

        return defaultItemCount;
    }

    public event System.Action<CarQuestInfo> OnQuestEnabled;
    public IEnumerator UpdateDeletedQuest()
    {
        // Waits one frame before the first pass.
        yield return null;
        while (true)
        {
            foreach (KeyValuePair<CarQuestInfo, long> x in DeletedCarQuestsManager)
            {
                // Still cooling down: the remaining time is NewCarQuestTime minus the time since
                // deletion, so NewCarQuestTime 60, deleted at 1000, now 1030 gives 30.
                if (SDK.Tools.Clocks.time - x.Value < NewCarQuestTime)
                {
                    long span = NewCarQuestTime - SDK.Tools.Clocks.time + x.Value;
                    UICarQuests.Instance.deliveryTimer.UpdateTimer(x.Key, span);
                }
                else
                {
                    // Cooldown over: listeners are told and the station re-checks; the entry
                    // itself is not removed here. The break stops the enumeration right after
                    // these handlers run, so at most one quest is released per one-second pass.
                    OnQuestEnabled(x.Key);
                    DeliveryStation.Instance.CheckQuestReady();
                    break;
                }


            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void EndCarQuest()
    {
        if (OnCarQuestDone != null)
            OnCarQuestDone();

        Mimenia.SDK.Quests.QuestManagerBasic.OnCompleteQuestType(QuestType.FinishCarQuest);
    }

    /// <summary>
    /// Builds one delivery quest, in order of preference: the next premade quest, then (with
    /// checkOverflow) a special quest around the item the player holds most of, then a random
    /// quest; a name is attached last. Every task pays coins of BasicPrice × count × KoefCarItem
    /// and experience of ExpOnUse × count.
    /// </summary>
    public CarQuestInfo GenerateCarQuestInfo(bool checkOverflow = false)
    {
        List<int> allStorageInd = new List<int>();
        // The ids of the items the storage keeps (not weightless).
        foreach (ItemData item in DataManager.items.entries)
        {
            if (!item.Weightless)
                allStorageInd.Add(item.id);
        }
        CarQuestInfo qstInfo = null;
        // Premade quests come first, one per call, until PremadeCarQuests is used up.
        if(premadeIndex < PremadeCarQuests.Count)
        {
            OtherQuestTask[] colle = new OtherQuestTask[PremadeCarQuests[premadeIndex].Items.Length];
            OtherQuestInfo newQstInfo = new OtherQuestInfo(colle);

            for (int k = 0; k < colle.Length; k++)
            {
                // Coins are truncated after multiplying, so BasicPrice 4, count 5 and KoefCarItem
                // 1.5 give 30; for experience, the (int) cast applies to ExpOnUse alone, before
                // the multiplication by the count.
                Mimenia.SDK.Items.Item[] rw = new Mimenia.SDK.Items.Item[2]
                {
                    new Mimenia.SDK.Items.Item(Player.Current.Items.Coins.id, (int)(PremadeCarQuests[premadeIndex].Items[k].Data.BasicPrice * PremadeCarQuests[premadeIndex].Items[k].Count * KoefCarItem)),
                    new Mimenia.SDK.Items.Item(Player.Current.Items.Experience.id, (int)PremadeCarQuests[premadeIndex].Items[k].Data.ExpOnUse * PremadeCarQuests[premadeIndex].Items[k].Count)
                };

                OtherQuestTask tmqst = new OtherQuestTask(newQstInfo, PremadeCarQuests[premadeIndex].Items[k], rw);
                colle[k] = tmqst;
            }

            qstInfo = new CarQuestInfo(newQstInfo);
            // Number is 1-based.
            qstInfo.Number = premadeIndex + 1;
            qstInfo.IsPremade = true;
            premadeIndex++;
        }
        if (qstInfo == null)
        {
            if (checkOverflow)
            {

                // Finds the storage item with the largest stock that is at least minOverflowCount;
                // ties keep the earlier id because the comparison is strict. maxInd stays 0 when
                // nothing qualifies, which skips the special quest.
                int maxInd = 0;
                int maxAmount = 0;
                foreach (int i in allStorageInd)
                {
                    int amount = Player.Current.Items.ItemCount(i);
                    if (amount >= minOverflowCount && amount > maxAmount)
                    {
                        maxInd = i;
                        maxAmount = amount;
                    }
                }

                CarQuestInfo pastCarSpec = GetSpechialQuest();

                if (maxInd != 0 )
                {
                    // A new special quest is made only when none is offered, or the offered one is
                    // on cooldown or is the active quest.
                    if( pastCarSpec == null || DeletedCarQuestsManager.ContainsKey(pastCarSpec) || pastCarSpec == ActiveCarQuest)
                    {
                        SpecialQuest spec = SpechialCarQuests[UnityEngine.Random.Range(0, SpechialCarQuests.Count)];
                        // Random.Range with ints excludes the upper bound, hence the + 1 that
                        // makes the configured maxima reachable.
                        int storageItemTypeCount = Random.Range(spec.StorageItemMinTypeCount, spec.StorageItemMaxTypeCount + 1);
                        int otherItemsCount = Random.Range(spec.OtherItemMinTypeCount, spec.OtherItemMaxCount + 1);
                        // The task count is capped by the number of storage ids, so the random
                        // fallback below always finds an id left, even though each task removes
                        // the id it used.
                        OtherQuestTask[] colle = new OtherQuestTask[Mathf.Min(1 + storageItemTypeCount + otherItemsCount, allStorageInd.Count)];
                        OtherQuestInfo stp = new OtherQuestInfo(colle);

                        qstInfo = new CarQuestInfo(stp);
                        qstInfo.IsSpecialQuest = true;

                        for (int k = 0; k < colle.Length; k++)
                        {
                            int curInd = 0;
                            int itemCount = 0;
                            // Task 0 asks for the overflowing item, with a count in the
                            // SpecialQuest goal range.
                            if (k == 0)
                            {
                                curInd = maxInd;
                                itemCount = Random.Range(spec.GoalItemMinCount, spec.GoalItemMaxCount + 1);
                            }
                            else if(k > 0 && k < 1 + storageItemTypeCount)
                            {
                                // The next storageItemTypeCount tasks take the first remaining
                                // storage item the player holds any of, asking from 1 up to the
                                // smaller of stock and the level's item limit: stock 4 and limit 6
                                // give Range(1, 5), i.e. 1 to 4.
                                foreach (int i in allStorageInd)
                                {
                                    if (Player.Current.Items.ItemCount(i) > 0)
                                    {
                                        curInd = i;
                                        itemCount = UnityEngine.Random.Range(1, Mathf.Min(Player.Current.Items.ItemCount(i) + 1, GetMaxCarQuestItems() + 1));
                                        break;
                                    }
                                    
                                }
                            }

                            // Other tasks, and storage tasks that found no stocked item, use a
                            // random remaining id with a count from 1 up to one less than the item
                            // limit.
                            if(curInd == 0)
                            {
                                curInd = allStorageInd[UnityEngine.Random.Range(0, allStorageInd.Count)];
                                itemCount = UnityEngine.Random.Range(1, GetMaxCarQuestItems());
                            }
                            Mimenia.SDK.Items.Item itm = new Mimenia.SDK.Items.Item(curInd, itemCount);

                            Mimenia.SDK.Items.Item[] rw = new Mimenia.SDK.Items.Item[2]
                            {
                                new Mimenia.SDK.Items.Item(Player.Current.Items.Coins.id, (int)(itm.Data.BasicPrice * KoefCarItem * itemCount)),
                                new Mimenia.SDK.Items.Item(Player.Current.Items.Experience.id, (int)itm.Data.ExpOnUse * itemCount)
                            };

                            OtherQuestTask tmqst = new OtherQuestTask(stp, itm, rw);
                            colle[k] = tmqst;
                            // Removing the used id keeps every item in the quest distinct.
                            allStorageInd.Remove(curInd);
                        }
                    }
                }
            }
            if (qstInfo == null)
            {
                // Regular quest: between 1 and the level's type limit of item types, or at most
                // the number of storage ids when fewer exist.
                byte typeCount = allStorageInd.Count < GetMaxCarQuestTypeItems() ? ( byte)Random.Range(1, allStorageInd.Count + 1) : (byte)Random.Range(1, GetMaxCarQuestTypeItems() + 1);
                OtherQuestTask[] collec = new OtherQuestTask[typeCount];
                OtherQuestInfo cur = new OtherQuestInfo(collec);

                qstInfo = new CarQuestInfo (cur);

                for (int i = 0; i < typeCount && allStorageInd.Count > 0; i++)
                {
                    int investedInd = allStorageInd[UnityEngine.Random.Range(0, allStorageInd.Count)];
                    // The upper bound is excluded, so a limit of 5 gives counts of 1 to 4.
                    int investedCount = UnityEngine.Random.Range(1, GetMaxCarQuestItems());

                    Mimenia.SDK.Items.Item itm = new Mimenia.SDK.Items.Item(investedInd, investedCount);

                    Mimenia.SDK.Items.Item[] rw = new Mimenia.SDK.Items.Item[2]
                    {
                        new Mimenia.SDK.Items.Item(Player.Current.Items.Coins.id, (int)(itm.Data.BasicPrice * KoefCarItem * investedCount)),
                        new Mimenia.SDK.Items.Item(Player.Current.Items.Experience.id, (int)itm.Data.ExpOnUse * investedCount)
                    };

                    OtherQuestTask tmqst = new OtherQuestTask(cur, itm, rw);
                    collec[i] = tmqst;
                    allStorageInd.Remove(investedInd);
                }
            }

        }
        if (qstInfo != null)
        { 
            // A name drawn from EnabledNames is removed so it is not reused while it stays out of
            // the list; with none left, a key such as quest_name3 is built from 1 to
            // DeliveryQuestNamesCount.
            if (EnabledNames.Count > 0)
            {
                int ind = UnityEngine.Random.Range(0, EnabledNames.Count);
                qstInfo.Name = EnabledNames[ind];
                EnabledNames.Remove(qstInfo.Name);
                
            }
            else
            {
                int rnd = UnityEngine.Random.Range(1, DeliveryQuestNamesCount + 1);
                qstInfo.Name = "quest_name" + rnd;
            }
        }
        return qstInfo;
    }
    #endregion

    #region Ship 
    /// <summary>
    /// Итемы, необходимые для ремонта парохода
    /// </summary>
    [Tooltip("Итемы, необходимые для ремонта парохода")]
    public Mimenia.SDK.Items.Item[] ShipRepairItems;
    [HideInInspector] public bool ShipIsRepaired { get; private set; }

    /// <summary>
    /// Уровень доступа парохода
    /// </summary>
    [Tooltip("Уровень доступа парохода")]
    public int ShipMinLevel;

    /// <summary>
    /// Максимальный уровень парохода
    /// </summary>
    [Tooltip("Максимальный уровень парохода")]
    public int ShipMaxLevel;

    /// <summary>
    /// Время парохода в пути
    /// </summary>
    [Tooltip("Время парохода в пути")]
    public long ShipTimeInRoad;

	/// <summary>
	/// Время парохода в пристани
	/// </summary>
	[Tooltip("Время парохода в пристани")]
	public long ShipWaitTime;

    /// <summary>
    /// Награда корабля
    /// </summary>
    [Tooltip("Награда корабля")]
    public Mimenia.SDK.Items.Item ShipRewardItem;
    [HideInInspector] public int currentShipLevel = 1;
    [HideInInspector] public int currentShipCapacity 
    { 
        get
        {
            // Capacity grows by two per level: level 1 holds 3, level 3 holds 7.
            return 1 + currentShipLevel * 2;
        } 
    }
    /// <summary>
    /// Same sign rule as the train timer: positive means docked until that time, negative means
    /// travelling until its absolute value; -1 is also the load default.
    /// </summary>
    [HideInInspector] public long currentShipTimer = -1;


    public static event System.Action OnShipRepaired;
    public event System.Action OnShipReturn;

    public bool TryRepairShip(bool _forced = false)
    {

        if (ShipIsRepaired)
            return true;

        // Same flow as TryRepairDelivery: pay from stock, or else open the payment dialog whose
        // callback retries with _forced.
        if (!Player.Items.RemoveItems(ShipRepairItems, Steamship.instance.gameObject, Mimenia.SDK.Plugins.StatisticTag.REPAIR) && !_forced)
        {
            Payment.Pay(ShipRepairItems, Mimenia.SDK.Plugins.StatisticTag.REPAIR, () =>
            {
                TryRepairShip(true);
            }, null, Steamship.instance.gameObject);
            return false;
        }

        // After the repair the reward count is cleared, the ship is summoned with speed-up, and
        // the timer loop is started.
        ShipIsRepaired = true;
        OnShipRepaired.Execute();
        ShipRewardItem.Count = 0;
        SpeedUpShip();

        StopCoroutine(UpdateShipTime());
        StartCoroutine(UpdateShipTime());

        return true;
    }

    public void TryUpgradeShip(bool _forced = false)
    {
        // Each call raises currentShipCapacity by two.
        currentShipLevel ++;
    }

    public void SpeedUpShip()
    {
        SummonShip(true);
    }

    /// <summary>
    /// Arrival callback passed to Steamship.SummonShip; setting the docked time here counts the
    /// wait from the actual arrival rather than from the summon.
    /// </summary>
    public void ShipReturn()
    {
        OnShipReturn .Execute();

        AudioController.Play("ship", transform);

        TouristSpawner.Instance.SpawnTourist();
        currentShipTimer = SDK.Tools.Clocks.time + ShipWaitTime;
    }

    /// <summary>
    /// Переносит награду за выполнение квеста на хранилище
    /// </summary>
    /// <param name="item"></param>
    public void TakeShipReward(Mimenia.SDK.Items.Item item)
    {
        Player.Current.Items.AddItem(item, Steamship.instance.gameObject, Mimenia.SDK.Plugins.StatisticTag.QUEST);

        // A zero count marks the reward as collected; Serialize saves it as srew.
        ShipRewardItem.Count = 0;

        Wharf.Instance.HideBubble();
    }

	public void SendShip() {
        if (Wharf.Instance != null)
        {
            Wharf.Instance.ShowBubble();
        }
		Steamship.instance.SendShip();
		// Negative timer: travelling until now + ShipTimeInRoad.
		currentShipTimer = - (SDK.Tools.Clocks.time + ShipTimeInRoad);
	}

	private void SummonShip(bool speedUp = false) {
		// Sets a docked time at summon too, so UpdateShipTime sees a future time while the ship is
		// on its way in.
		currentShipTimer = SDK.Tools.Clocks.time + ShipWaitTime;
		Steamship.instance.SummonShip(ShipReturn, speedUp);
	}

    public string GetShipTime()
    {
        return SDK.Tools.Clocks.SecToTime(AbsShipTimer - SDK.Tools.Clocks.time);
    }
    public long AbsShipTimer
    {
        get
        {
            return currentShipTimer > 0 ? currentShipTimer : -1 * currentShipTimer;
        }
    }
    IEnumerator UpdateShipTime()
    {
        while (true)
        {

            // Same polling as UpdateTrainTime.
            if ((currentShipTimer > 0 & (currentShipTimer > SDK.Tools.Clocks.time))
                || (currentShipTimer < 0 & (-1 * currentShipTimer > SDK.Tools.Clocks.time)))
            {
                yield return new WaitForSeconds(1f);
            }
            else if (currentShipTimer > 0)
            {
                // Docked time over: the timer switches straight to travelling and the tourists are
                // sent aboard; this path does not call SendShip.
                currentShipTimer = -(SDK.Tools.Clocks.time + ShipTimeInRoad);
				TouristSpawner.Instance.SendAllToShip();

            }
            else
            {
                // Travel over, or the timer is 0 or -1: the ship is summoned, which sets a new
                // docked time.
                SummonShip();
            }

        }
    }

    #endregion
    private void QuestComplete(QuestActionsOrder _quest) {
        OnQuestComplete.Execute(_quest);
    }
    
    /// <summary>
    /// One level bracket for the car quest lookups; entries are matched by Level as described on
    /// GetCarQuestsCount.
    /// </summary>
    [System.Serializable]
    class LevelQuests
    {
        /// <summary>
        /// Уровень
        /// </summary>
        [Tooltip("Уровень")]
        public int Level;
        /// <summary>
        /// Количество квестов
        /// </summary>
        [Tooltip("Количество квестов")]
        public int QuestCount;
        /// <summary>
        /// Максимальное количество типов айтемов в квестах
        /// </summary>
        [Tooltip("Максимальное количество типов айтемов в квестах")]
        public int MaxTypeCount;
        /// <summary>
        /// Максимальное количество айтемов в для одного типа
        /// </summary>
        [Tooltip("Максимальное количество айтемов в для одного типа")]
        public int MaxItemCount;
    }

    /// <summary>
    /// One fixed group of items, used both for premade car quests and for the first train reward.
    /// </summary>
    [System.Serializable]
    class PremadeQuestItems
    {
        public Mimenia.SDK.Items.Item[] Items;
    }

    #region Serialization

    public override void BeforeDeserialize()
    {
        // Removing and re-adding around the reset leaves OnTutorEnd subscribed once, whether or
        // not OnEnable had added it.
        TutorialBase.OnGlobalStopEvent -= OnTutorEnd;
        // Всех под нож :(
        foreach (QuestList t in AllQuests)
        {
            // Stop destroys every running quest instance; completed and queued records are
            // replaced later by QuestList.Deserialize.
            t.Stop();
        }

        // Reward claims and the shared active list refer to the destroyed instances, so they are
        // emptied; questsQueued is left as it is.
        pendingReward.Clear();
        activeQuests.Clear();

        TutorialBase.OnGlobalStopEvent += OnTutorEnd;

        // Закончим все таймеры квестов
        StopAllCoroutines();
    }

    public override JsonObject Serialize()
    {
        JsonObject data = new JsonObject();

        // Each list saves its completed ids, its custom order, and its running and queued quests
        // under its own key.
        data["gen"] = QuestsGeneric.Serialize();
        data["str"] = QuestsStory.Serialize();
        data["chr"] = QuestsCharacter.Serialize();
        data["spc"] = QuestsSpecial.Serialize();
        data["drep"] = DeliveryRepaired;

        // The active car quest is saved only when there is one; Deserialize uses the presence of
        // the key to decide whether to load one.
        if(ActiveCarQuest != null)
            data["carqst"] = ActiveCarQuest.Serialize();

        data["pcarIndex"] = premadeIndex;

        var delqst = new JsonArray();

        // Each cooldown entry keeps its start time (qtime), so the remaining cooldown survives a
        // reload.
        foreach (var q in DeletedCarQuestsManager)
        {
            JsonObject stp = new JsonObject();
            stp.Add("qtime", q.Value);
            stp.Add("delq", q.Key.Serialize());
            delqst.Add(stp);
        }
        data.Add("delquests", delqst);

        JsonArray carquest = new JsonArray();

        // Deleted quests (with their deletion time) and the active one are saved separately, so they are skipped here.
        foreach (CarQuestInfo q in CarQuests)
        {
            // Cooldown quests and the active quest are skipped here because they are saved under
            // their own keys.
            if (!DeletedCarQuestsManager.ContainsKey(q) && q != ActiveCarQuest)
            {
                JsonObject stp = new JsonObject();
                stp.Add("carq", q.Serialize());
                carquest.Add(stp);
            }  
        }
        data.Add("carquest", carquest);


        // A train quest cleared by SendTrain is simply not saved.
        if (_trainQuest != null)
        {
            data.Add("tqst", _trainQuest.Serialize());
        }
        data["ttime"] = currentTrainTimer;
        data["doneCount"] = doneQuestCount;

        // Each bonus group becomes an array of {iR, cR} objects; null groups and null items are
        // skipped.
        if (TrainBonus.Count > 0)
        {
            JsonArray rew = new JsonArray();
            foreach (Mimenia.SDK.Items.Item[] item in TrainBonus)
            {
                if (item == null) {
                    continue;
                }

                JsonArray jsnItem = new JsonArray();
                foreach (Mimenia.SDK.Items.Item rewardItem in item)
                {    
             
                    if (rewardItem == null)
                    {
                        continue;
                    }

                    JsonObject j_item = new JsonObject();
                    j_item.Add("iR", rewardItem.id);
                    j_item.Add("cR", rewardItem.Count);
                    jsnItem.Add(j_item);

                }
                
                rew.Add(jsnItem);
            }
            data.Add("trew", rew);
        }


        data["srep"] = ShipIsRepaired;
        data["slvl"] = currentShipLevel;
        data["stime"] = currentShipTimer;
        data["srew"] = ShipRewardItem.Count;

        // TouristSpawner adds its own keys to the same object.
        TouristSpawner.Instance.Serialize(ref data);

        return data;
    }
    
    public override void Deserialize(JsonObject _data)
	{   
        // Passing this as owner lets the lists reach the shared pending queue and limits.
        QuestsGeneric.Deserialize(this, JSONHelper.Get<JsonObject>(_data, "gen"));
        QuestsStory.Deserialize(this, JSONHelper.Get<JsonObject>(_data, "str"));
        QuestsCharacter.Deserialize(this, JSONHelper.Get<JsonObject>(_data, "chr"));
        QuestsSpecial.Deserialize(this, JSONHelper.Get<JsonObject>(_data, "spc"));

        // Always replaced with a new instance; if the saved data leaves it without tasks,
        // TrainQuest regenerates it on first read.
        _trainQuest = new OtherQuestInfo();
        _trainQuest.Deserialize(JSONHelper.Get<JsonObject>(_data, "tqst"));
	    // A missing ttime falls back to -1, which UpdateTrainTime turns into a summon.
	    currentTrainTimer = JSONHelper.Get<long>(_data, "ttime", -1);
        doneQuestCount = JSONHelper.Get<int>(_data, "doneCount");  
        
        DeliveryRepaired = JSONHelper.Get<bool>(_data, "drep");

        premadeIndex = JSONHelper.Get<int>(_data, "pcarIndex");

        CarQuests.Clear();
        DeletedCarQuestsManager.Clear();
        // ActiveCarQuest is assigned only when carqst is present, and it goes first in CarQuests.
        if (JSONHelper.Get<JsonObject>(_data, "carqst") != null)
        {
            ActiveCarQuest = new CarQuestInfo();
            ActiveCarQuest.Deserialize(JSONHelper.Get<JsonObject>(_data, "carqst"));
            CarQuests.Add(ActiveCarQuest);
        }
        JsonArray delqst = JSONHelper.Get<JsonArray>(_data, "delquests");

        if (delqst != null)
        {
            // Cooldown quests are read last to first and added both to the dictionary and to
            // CarQuests.
            for (int i = delqst.Count - 1; i >= 0; i--)
            {
                var itm = (JsonObject)delqst[i];
                CarQuestInfo cur = new CarQuestInfo();
                cur.Deserialize(JSONHelper.Get<JsonObject>(itm, "delq"));
                DeletedCarQuestsManager.Add(cur, JSONHelper.Get<long>(itm, "qtime"));
                CarQuests.Add(cur);
            }
        }

        JsonArray carquest = JSONHelper.Get<JsonArray>(_data, "carquest");

        if (carquest != null)
        {
            for (var i = 0; i < carquest.Count; i++)
            {
                var itm = (JsonObject)carquest[i];
                
                CarQuestInfo cur = new CarQuestInfo();

                cur.Deserialize(JSONHelper.Get<JsonObject>(itm, "carq"));
                CarQuests.Add(cur);
            }
        }
        TrainBonus.Clear();
        JsonArray rew = JSONHelper.Get<JsonArray>(_data, "trew");

        if (rew != null)
        {
            // Groups are read last to first, so TrainBonus ends up in reverse saved order while
            // the items inside a group keep their positions. An entry that is a single object
            // rather than an array becomes a one-item group.
            for (int i = rew.Count - 1; i >= 0; i--)
            {
                Mimenia.SDK.Items.Item[] ribB;
                if (!(rew[i] is JsonArray))
                {
                    ribB = new Mimenia.SDK.Items.Item[1];

                    var rib = (JsonObject)rew[i];
                    int index = JSONHelper.Get<int>(rib, "iR");
                    int amount = JSONHelper.Get<int>(rib, "cR");
                    ribB[0] = new Mimenia.SDK.Items.Item(index, amount);
                }
                else
                {
                    JsonArray groupItems = (JsonArray)rew[i];
                    ribB = new Mimenia.SDK.Items.Item[groupItems.Count];
                    for (int j = groupItems.Count - 1; j >= 0 ; j--)
                    {
                        var rib = (JsonObject)groupItems[j];
                        int index = JSONHelper.Get<int>(rib, "iR");
                        int amount = JSONHelper.Get<int>(rib, "cR");
                        ribB[j] = new Mimenia.SDK.Items.Item(index, amount);
                    }
                }
                
                TrainBonus.Add(ribB);
            }
        }

        ShipIsRepaired = JSONHelper.Get<bool>(_data, "srep");
        // Missing ship values fall back to -1 for the timer, level 1 and a reward count of 1.
        currentShipTimer = JSONHelper.Get<long>(_data, "stime", -1);
        currentShipLevel = JSONHelper.Get<int>(_data, "slvl", 1);

        if (ShipRewardItem != null)
            ShipRewardItem.Count = JSONHelper.Get<int>(_data, "srew", 1);

        // Tourists are restored only while the saved ship timer still lies in the future, docked
        // or travelling.
        if((currentShipTimer > 0 & (currentShipTimer > SDK.Tools.Clocks.time) 
            || 
            (currentShipTimer < 0 & (-1 * currentShipTimer > SDK.Tools.Clocks.time)))){
			TouristSpawner.Instance.Deserialize(_data);
		}

    }

    void OnStart(Player _player)
    {
        // Reacts only to this manager's own player.
        if (_player != Player)
            return;

        OnStart();
    }

    /// <summary>
    /// Overload for events that also pass a bool, which is ignored.
    /// </summary>
    void OnStart(Player _player, bool _b) {
        OnStart(_player);
    }

    /// <summary>
    /// Level-up path: starts the lists with timeouts ignored, unless the manager is disabled.
    /// </summary>
    void OnStartNoTimeout(Player _player) {
        if (!isEnabled)
            return;
        foreach (QuestList questList in AllQuests)
        {
            questList.Begin(true);
        }
    }

    void OnStart()
    {
        // Re-applies the loaded value through the setter, so the lists start or stop accordingly.
        IsEnabled = isEnabled;
        // A positive saved train timer, with the appear level reached but the marquee not yet
        // repaired, triggers a forced marquee repair.
        if (Player.Entities.GetEntity<EntityMarquee>().IsRepaired == false && Player.level >= Player.CamelcadeQuests.appearLevel && currentTrainTimer > 0)
        {
            Player.Entities.GetEntity<EntityMarquee>().TryRepair(true);
        }

        if (TrainUnlocked)
        {
            // A docked train is summoned again, which restarts its dock time from now; the timer
            // loop is started by name so RepairedTrain can stop it.
            if(currentTrainTimer > 0)
                SummonTrain();
            StartCoroutine("UpdateTrainTime");
        }
		if (ShipIsRepaired) {
			StartCoroutine(UpdateShipTime());
		}
    }

    #endregion

    /// <summary>
    /// One category's quest sequence. GetNext picks quests in Quests order; queued holds quests to
    /// start next (saved ones after a load, or the follow-up after a quest stops), active holds
    /// running instances, and complete holds finished quests, while the owner's questsQueued and
    /// activeQuests are shared across lists.
    /// </summary>
    [System.Serializable]
    public class QuestList : SDK.ISerializable<JsonObject>
    {
        /// <summary>
        /// Set by Deserialize(owner, data); until then Begin does nothing.
        /// </summary>
        public CBQuestManager Owner;

        [SerializeField] public QuestData[] quests = new QuestData[0];

        [HideInInspector] public QuestCategory Category;
        readonly Queue<QuestData> queued = new Queue<QuestData>(3);
        readonly List<QuestActionsOrder> active = new List<QuestActionsOrder>(3); 
        readonly List<QuestData> complete = new List<QuestData>();
        /// <summary>
        /// When set by Shuffle or a load, it replaces quests as the order GetNext follows.
        /// </summary>
        private QuestData[] customOrder;

        /// <summary>
        /// When true, quests without save data go to the owner's pending queue instead of starting;
        /// a quest's own UsePending has the same effect for that quest.
        /// </summary>
        public bool UseQuestPending = true;

        public QuestData[] Quests {
            get { return customOrder ?? quests; }
        }

        /// <summary>
        /// Этот квест ожидает в очереди для запуска?
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public bool IsQuestPending(QuestData _data)
        {
            return Owner.questsQueued.Contains(_data);
        }

        /// <summary>
        /// Квест, готовый к запуску в случае вызова BeginPending или BeginPendingAuto
        /// </summary>
        public QuestData QuestPending {
            get {
                return Owner.QuestPending;
            }
        }

        /// <summary>
        /// Clock delay after a quest starts during which Begin starts nothing more in this list; 0
        /// turns it off.
        /// </summary>
        public int Timeout;
        /// <summary>
        /// Cap on this list's running quests plus its category's pending entries.
        /// </summary>
        public int MaxActive = 1;
        public event System.Action OnBegin;
        public event System.Action OnEnd;

        public QuestList(QuestCategory _category) 
        {
            Category = _category;
        }

        /// <summary>
        /// Параметр EraseProgress забывает о выполненных квестах
        /// </summary>
        public void EraseProgress() 
        {
            complete.Clear();
        }

        public bool IsComplete(QuestData _quest)
        {
            return complete.Contains(_quest);
        }

        public void Shuffle()
        {
            // Draws without replacement from the configured quests, not from an earlier custom
            // order, so every call gives a fresh permutation of the same set.
            var newList = new List<QuestData>(quests);
            var newQuests = new List<QuestData>(quests.Length);

            while (newList.Count > 0)
            {
                int index = Random.Range(0, newList.Count);
                newQuests.Add(newList[index]);
                newList.RemoveAt(index);
            }

            customOrder = newQuests.ToArray();
        }

        public void Deshuffle()
        {
            customOrder = null;
        }

        public bool BeginPending(QuestData _quest)
        {
            // Refuses null, quests outside this list, and starts that would exceed this list's or
            // the global limit.
            if (_quest == null || !Quests.Contains(_quest) || active.Count >= MaxActive || Owner.activeQuests.Count >= Owner.MaxQuestsActive)
                return false;

            BeginQuest(_quest);
            return true;
        }

        /// <summary>
        /// Попытаться начать выполнение квестов столько раз, сколько позволяет конфигурация менеджера.
        /// </summary>
        public void Begin(bool _ignoreTimeouts = false)
        {
            // Does nothing while the timeout timer runs, without an owner, during a cutscene, or
            // for another player.
            if (timer != null || this.Owner == null || IsCutsceneActive() || !Owner.Player.IsCurrent())
                return;

            QuestData lastQuest = null;

            // Runs while both limits have room, with pending quests counted as taken: with
            // MaxQuestsActive 3, one running quest and two pending, the loop does not run.
            while (active.Count + Owner.questsQueued.FindAll(_m => _m.Category == Category).Count < MaxActive && Owner.activeQuests.Count + Owner.questsQueued.Count < Owner.MaxQuestsActive)
            {
                // Quests queued for resumption or as a follow-up go first; otherwise GetNext picks
                // the next eligible one.
                var currentQuest = queued.Count > 0 ? queued.Dequeue() : null;

                if (currentQuest == null)
                {
                    // Nothing running and nothing done marks the start of a cycle; the generic
                    // list shuffles here before GetNext.
                    if (active.Count == 0 && complete.Count == 0)
                        OnBegin.Execute();

                    currentQuest = GetNext();

                    if (currentQuest == null)
                        return;
                }

                // Да, мы начинаем тот же самый квест опять. Нет смысла дальше идти.
                if (lastQuest == currentQuest)
                {
                    return;
                }

                lastQuest = currentQuest;

                // Квест уже был завершен
                if (IsComplete(currentQuest))
                {
                    continue;
                }

                bool abandonned = false;
                // Each objective is initialised first; one that reports it should be abandoned
                // makes the whole quest count as done without running.
                foreach (QuestActions order in currentQuest.Order.Acts)
                {
                    foreach(QuestLogic objective in order.AllObjectives)
                    {
                        objective.InitObjectives(true);
                        if (objective.ShouldAbandon())
                        {
                            complete.Add(currentQuest);

                            // If abandoning finished the list, OnEnd fires once; checkInfiniteLoop
                            // keeps a Begin re-entered from an OnEnd handler from firing OnEnd
                            // again.
                            if (complete.Count >= quests.Length)
                            {
                                if (checkInfiniteLoop)
                                {
                                    return;
                                }
                                checkInfiniteLoop = true;
                                OnEnd.Execute();
                                checkInfiniteLoop = false;
                                return;
                            }

                            abandonned = true;
                            break;
                        }

                    }

                    if (abandonned)
                        break;
                }

                if (abandonned)
                    continue;

                // Fresh quests under pending rules go to the owner's pending queue and wait for
                // QuestPendingBegin, while quests with save data resume at once. The enqueue also
                // takes up room in the loop condition.
                if ((UseQuestPending || currentQuest.UsePending) && !GotSavegame(currentQuest))
                {
                    if (IsQuestPending(currentQuest))
                        continue;

                    Owner.PendingEnqueue(currentQuest);
                    continue;
                }

                // Теперь мы можем начать выполнение
                BeginQuest(currentQuest, _ignoreTimeouts);

                // A timeout timer that was just started, or a cutscene, ends this round; the
                // timer's end or another trigger calls Begin again.
                if ((timer != null && !_ignoreTimeouts) || IsCutsceneActive())
                    return;
            }
        }

        private bool IsCutsceneActive()
        {
            return QuestActions.IsCutsceneActive();
        }

        private bool checkInfiniteLoop;

        private void BeginQuest(QuestData _currentQuest, bool _ignoreTimeouts = false)
        {
            if (_currentQuest == null || !Owner.Player.IsCurrent())
                return;

            // Each run is a fresh copy of the quest's Order prefab, parented to the owner, so Stop
            // and the stop handler destroy only the copy.
            QuestActionsOrder executing = Instantiate(_currentQuest.Order.gameObject).GetComponent<QuestActionsOrder>();
            executing.transform.SetParent(Owner.transform, false);

            // A resumed quest never starts the timeout timer.
            if (GotSavegame(_currentQuest))
                _ignoreTimeouts = true;

            // GetSavegame removes the save, so the quest starts fresh if it begins again later;
            // null is passed when there is no save.
            executing.Deserialize(GetSavegame(_currentQuest));
            executing.OnStartEvent += _actions => OnQuestStage.Execute(executing, _actions);
            // When the instance stops, rewards are paid here only if it was not marked complete
            // (GetReward marks it). It then leaves both active lists, is destroyed and recorded as
            // done. The next eligible quest is queued and all lists retry, or OnEnd fires when
            // nothing is left and nothing runs.
            executing.OnStopEvent += () =>
            {
                if (!executing.IsComplete)
                {
                    Player.Current.Items.AddItems((executing.Active != null ? executing.Active.GetReward() : _currentQuest.Reward), null, Mimenia.SDK.Plugins.StatisticTag.QUEST, Mimenia.SDK.Items.ProcessMethod.NoCheck);
                }

                OnQuestComplete.Execute(executing);

                Owner.activeQuests.Remove(executing);
                active.Remove(executing);

                Destroy(executing.gameObject);

                complete.Add(executing.OwnerQuest);

                _currentQuest = GetNext();

                if (_currentQuest == null && active.Count == 0) {
                    OnEnd.Execute();
                } else {
                    if (_currentQuest != null && !queued.Contains(_currentQuest))
                    {
                        queued.Enqueue(_currentQuest);
                        foreach (QuestList questList in Owner.AllQuests)
                        {
                            questList.Begin();
                        }
                    }
                }
            };

            // Registered as active before Begin, so handlers fired during Begin already see it.
            Owner.activeQuests.Add(executing);
            active.Add(executing);

            executing.Begin();
            OnQuestBegin.Execute(executing);

            // The timer coroutine runs on the owner MonoBehaviour, because QuestList is a plain
            // class that cannot start coroutines itself.
            if (!_ignoreTimeouts && Timeout > 0 && timer == null)
                timer = Owner.StartCoroutine(this.Timer());
        }

        Coroutine timer;

        /// <summary>
        /// Polls once a second until Timeout has passed on the clock, and clears timer before
        /// calling Begin, which would otherwise return at once.
        /// </summary>
        IEnumerator Timer()
        {
            var yielder = new WaitForSeconds(1f);
            long nextQuestTime = SDK.Tools.Clocks.time + Timeout;
            while (SDK.Tools.Clocks.time < nextQuestTime)
                yield return yielder;

            timer = null;
            Begin();
        }

        public void Stop()
        {
            // Destroys running instances from the end backwards; complete and queued stay as they
            // are.
            for (int i = active.Count - 1; i >= 0; i--)
            {
                active[i].Destroy();
            }
            active.Clear();
        }

        /// <summary>
        /// Текущий активный квест в очереди
        /// </summary>
        /// <returns></returns>
        [CanBeNull]
        public QuestActions GetCurrent() {
            // Current stage of the first running instance, or null when nothing runs.
            var current = active.First(null);
            return current != null ? current.Active : null;
        }

        /// <summary>
        /// Текущие претендент на активный квест в очереди и все ожидающие в очереди
        /// </summary>
        /// <returns></returns>
        [NotNull]
        public List<QuestActionsOrder> GetCurrents() {
            // Returns the live list, not a copy.
            return active;
        }

        /// <summary>
        /// Активен ли квест. Вернет null если квест не является активным в даннюы момент, иначе вернет инстанц.
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        [CanBeNull]
        public QuestActionsOrder GetActive(QuestData _data)
        {
            if (_data == null)
                return null;
            return active.Find(_t => _t.OwnerQuest == _data);
        }

        /// <summary>
        /// Requires the player's level and every non-null required quest to be done: same-category
        /// requirements must be in this list's complete, others in any list's complete.
        /// </summary>
        bool CheckConditions(QuestData _data)
        {
            if (Player.Current.level < _data.Level)
                return false;

			QuestData[] datas = _data.RequiredQuests;
			foreach (QuestData rq in datas) {
				if (rq == null) {
					// no requirement
					continue;
				}
                if (rq.Category == Category) {
                    if (complete.Contains(rq) == false) {
                        return false;
                    }
                } else {
                    bool found = false;
                    CBQuestManager.QuestList[] lists = Owner.AllQuests;
                    foreach (CBQuestManager.QuestList list in lists) {
                        if (list.complete.Contains(rq)) {
                            found = true;
                            break;
                        }
                    }
                    if (!found) {
                        return false;
                    }
                }
			}
            return true;
        }

        /// <summary>
        /// First quest in Quests order that meets its conditions and is not running, done, queued
        /// here or pending in the owner; null when none qualifies.
        /// </summary>
        public QuestData GetNext()
        {
            for (int i = 0; i < Quests.Length; i++)
            {
                var quest = Quests[i];

                if(CheckConditions(quest)
                    && active.Find(_t => _t.OwnerQuest == quest) == null
                    && complete.Find(_t => _t == quest) == null
                    && queued.Contains(quest) == false
                    && IsQuestPending(quest) == false
                    )
                    return quest;
            }
            return null;
        }

        public JsonObject Serialize()
        {
            var json = new JsonObject();

            // 'c' lists completed ids plus running instances already marked complete, so a quest
            // whose reward was claimed counts as done after a reload. The try/catch logs null
            // instances or owners and skips them.
            var comp = new JsonArray(complete.Count + active.Count);
            foreach (var q in complete)
            {
                comp.Add(q.id);
            }
            foreach (var q in active) { // Оказалась такая штука!
                try {
                    if (q.IsComplete) {
                        comp.Add(q.OwnerQuest.id);
                    }
                } catch (System.Exception) {
                    if (ReferenceEquals(q, null)) {
                        Debug.LogError("Quest from active list is null. Saves may become currupt");
                        continue;
                    }
                    if (ReferenceEquals(q.OwnerQuest, null)) {
                        Debug.LogError("Quest's OwnerQuest is not specified for some weird reason.");
                        continue;
                    }
                }
            }

            json["c"] = comp;

            // 'o' keeps a shuffled order so that the same order is used after a reload.
            if (customOrder != null)
            {
                var order = new JsonArray(customOrder.Length);
                foreach (var q in customOrder)
                {
                    if (ReferenceEquals(q, null)) {
                        Debug.LogError("Null quests in custom quest order!");
                        continue;
                    }
                    order.Add(q.id);
                }
                json["o"] = order;
            }

            // 's' holds each unfinished running quest's state, tagged with its quest id under _i,
            // followed by bare {_i} entries for queued quests; Deserialize turns both back into
            // queued quests with saves.
            comp = new JsonArray(active.Count + queued.Count);
            foreach (var q in active) {
                JsonObject curr = null;
                try {
                    if (q.IsComplete) {
                        continue;
                    }
                    curr = q.Serialize();
                    if (ReferenceEquals(curr, null))
                        curr = new JsonObject(); // bad quest are lost;
                    
                    curr["_i"] = q.OwnerQuest.id;
                    comp.Add(curr);
                } catch {
                    if (ReferenceEquals(q, null)) {
                        Debug.LogError("Quest from active list is null. Saves may become currupt");
                        continue;
                    }
                    if (ReferenceEquals(curr, null)) {
                        Debug.LogError("Trying to serialize inactive quest! What is it doing in active quest's list?");
                        continue;
                    }
                    if (ReferenceEquals(q.OwnerQuest, null)) {
                        Debug.LogError("Quest's OwnerQuest is not specified for some weird reason.");
                        continue;
                    }
                    Debug.LogError("Unknown error!");
                }
            }

            foreach (var q in queued)
            {
                comp.Add(new JsonObject {
                    { "_i", q.id }
                });
            }

            json["s"] = comp;

            return json;
        }

        public void Deserialize(CBQuestManager _owner, JsonObject _data)
        {
            Owner = _owner;
            Deserialize(_data);
        }

        /// <summary>
        /// Returns the saved state for a quest, removing it by default so it is used once; null for
        /// a null quest or when there is no save.
        /// </summary>
        JsonObject GetSavegame(QuestData _quest, bool _removeData = true) {
            if (_quest == null) {
                return null;
            }
            JsonObject r;
            if (__savegames.TryGetValue(_quest.id, out r)) {
                if (_removeData)
                    __savegames.Remove(_quest.id);
                return r;
            }
            return null;
        }

        /// <summary>
        /// Checks for a save without consuming it, unlike GetSavegame.
        /// </summary>
        bool GotSavegame(QuestData _quest)
        {
            if (_quest == null)
                return false;
            return __savegames.ContainsKey(_quest.id);
        }

        /// <summary>
        /// Quest id to saved JSON; filled by Deserialize and consumed by BeginQuest.
        /// </summary>
        readonly Dictionary<int, JsonObject> __savegames = new Dictionary<int, JsonObject>(3);

        public void Deserialize(JsonObject _data)
        {
            // Running instances are destroyed before the saved state replaces everything.
            Stop();

            var comp = JSONHelper.Get<JsonArray>(_data, "c");

            complete.Clear();
            if (comp != null)
            {
                foreach (var i in comp)
                {
                    // Unknown ids are skipped.
                    var q = QuestDatabase.Instance[i.Cast(-1)];
                    if (q != null)
                        complete.Add(q);
                }
            }

            var order = JSONHelper.Get<JsonArray>(_data, "o");

            if (order != null) {
                var neworder = new List<QuestData>(order.Count);
                for (int i = 0; i < order.Count; i++) {
                    var q = QuestDatabase.Instance[order[i].Cast(0)];
                    if (q == null) {
                        // Unknown ids in the custom order are logged and dropped, which shortens
                        // the order.
                        Debug.LogError("Failed to load custom quest order! Quest with id " + order[i].Cast(0) + " not found!");
                        continue;
                    }
                    neworder.Add(q);
                }
                customOrder = neworder.ToArray();
            } else {
                customOrder = null;
            }

            active.Clear();
            queued.Clear();
            __savegames.Clear();
            // The owner stopped its coroutines before the load, the timeout timer among them.
            timer = null;

            comp = JSONHelper.Get<JsonArray>(_data, "s");

            if (comp != null)
            {
                foreach (JsonObject j in comp)
                {
                    // Entries with unknown ids or duplicates are dropped; each kept entry is
                    // queued and its object stored as the quest's save, so Begin resumes it
                    // directly.
                    var i = QuestDatabase.Instance[JSONHelper.Get<int>(j, "_i", -1)];
                    if (i == null || __savegames.ContainsKey(i.id) || queued.Contains(i))
                        continue;

                    queued.Enqueue(i);
                    __savegames.Add(i.id, j);
                }
            }
        }
    }

    /// <summary>
    /// One TrainTimeInRoad entry; SendTrain uses the last entry in list order whose QuestNumber is
    /// at most doneQuestCount.
    /// </summary>
    [System.Serializable]
    public struct TrainTimeByQuestNumber
    {

		/// <summary>
		/// Порядковый номер квеста
		/// </summary>
		[Tooltip("Порядковый номер квеста")]
		public int QuestNumber;
		/// <summary>
		/// Время паровоза в дороге с товарами в секундах
		/// </summary>
		[Tooltip("Время паровоза в дороге с товарами в секундах")]
		public int Time;

    }




	/// <summary>
	/// Id of the TaskDatabase entry that GenerateTrainQuestInfo uses.
	/// </summary>
	[Id(typeof(TaskDatabase))]
	[SerializeField]
	int camelcadeGenerators = 8;

    /// <summary>
    /// Количество айтемов, вызывающее генерацию специальных квестов
    /// </summary>
    [Tooltip("Количество айтемов, вызывающее генерацию специальных квестов")]
    [SerializeField]
    private int minOverflowCount = 10;
}
