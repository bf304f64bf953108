/*
 * A vehicle with carriages. It leaves along path2 and comes back on the normal or sped-up path,
 * and its carriages cannot be tapped while it moves. The quest manager supplies the unlocked flag,
 * the timer, the bonus reward sets, the tasks and the carriage count. LoadCarriages resizes the
 * row of carriages before a return, and InitCarriages hands out rewards or tasks. The static
 * IsGoing and IsSpeedUp flags are read by every carriage. The train also watches the marquee
 * entity and reports its repair to quests.
 */
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Quests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Поезд с несколькими вагонами, открывает кат за выполнение заказа
/// </summary>
public class Train : Vehicle
{

	public const string locale_key = "train";

	public static Train instance;

	/// <summary>
	/// The loaded player's marquee, watched so its repair can be reported.
	/// </summary>
	private EntityMarquee active;

	public Carriage[] Carriages;

    public Carriage defaultCarriage;

    /// <summary>
    /// The offset between neighbouring carriages; carriage 2 sits at the first carriage's local
    /// position plus (3.1, 1.6, 2.8).
    /// </summary>
    private const float DeltaX = 1.55f;
    private const float DeltaY = 0.8f;
    private const float DeltaZ = 1.4f;

    [SerializeField]
	private BezierPath path2;
	[SerializeField]
	private BezierPath pathSpeedUp;
	[SerializeField]
	private BezierPath pathLocked;

	[Tooltip("Обычная скорость")]
	[SerializeField]
	private float defaultSpeed = 1f;
	
    [SerializeField]
	[Tooltip("Скорость при возвращении за кристаллы")]
	private float speedUpSpeed = 0.5f;

	public override bool unlocked
	{
		get
		{
            return Player.Active.Quests.TrainUnlocked;
        }
	}

	private long cooldown
	{
		get
		{
            return Player.Active.Quests.currentTrainTimer;
        }
	}

	public bool IsReturning
	{
		get
		{
			// Returning means away while the train timer is still running.
			return !available && cooldown > 0;
		}
	}

    public bool TargetIsRepaired
    {
        get
        {
            var eRepairable = (EntityRepairable)Player.Active.CamelcadeQuests.GetTarget();
            return eRepairable != null ? eRepairable.IsRepaired : false;
        }
    }

	private void EntBaseOnOnRepaired()
	{
		// The handler reports the repair once, on the first call that finds the marquee repaired,
		// and then removes itself.
		if (active.IsRepaired)
		{
			active.Player.Quests.RepairedTrain();
			active.OnRepaired -= EntBaseOnOnRepaired;
		}
	}

    public static bool IsGoing { get; internal set; }

    public static bool IsSpeedUp{get;internal set; }
    
	private void OnLoad(Player player, bool first)
	{
		ToggleWiggle(false);
		// A negative timer disables the carriage colliders and sets IsGoing.
		if (cooldown < 0L)
		{
			SetCarriegesCollider(false);
		}
		// The old subscription is removed before switching to the marquee of the player that just
		// loaded.
		if (active != null)
		{
			active.OnRepaired -= EntBaseOnOnRepaired;
		}
		active =player.Entities.GetEntity<EntityMarquee>();
		if (active == null)
		{
			return;
		}
		if (!active.IsRepaired)
		{
			active.OnRepaired += EntBaseOnOnRepaired;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Player.OnAfterLoaded += OnLoad;
        instance = this;
    }

	protected void OnDestroy()
	{
		Player.OnAfterLoaded -= OnLoad;
        onReturn -= onReturnOnce;
		StopAllCoroutines();
	}

	protected override void Start()
	{
    }

	/// <summary>
	/// Метод начала отправки поезда
	/// </summary>
	/// <param name="onReturn">Отложенный обработчик возвращения</param>
	public void SendTrain(EventHandler onReturn = null)
	{
		if (!available || !unlocked)
		{
			return;
		}
		// The previous one-shot handler is removed first, so onReturn keeps only the latest one.
		if (onReturnOnce != null)
		{
			this.onReturn -= onReturnOnce;
		}
		onReturnOnce = onReturn;
		if (onReturnOnce != null)
		{
			this.onReturn += onReturnOnce;
		}
		speed = defaultSpeed;
        IsSpeedUp = false;
        Set(path2.nodes);
	}

	/// <summary>
	/// Метод начала подготовки возвращения поезда
	/// </summary>
	/// <param name="onReturn">Отложенный обработчик возвращения</param>
	/// <param name="speedUp">Флаг на то, быстро или нет возвращается поезд</param>
	public void SummonTrain(EventHandler onReturn = null, bool speedUp = false)
	{
		if (available || !unlocked)
		{
			return;
		}
		if (onReturnOnce != null)
		{
			this.onReturn -= onReturnOnce;
		}
		onReturnOnce = onReturn;
		if (onReturnOnce != null)
		{
			this.onReturn += onReturnOnce;
		}
        // The carriages are resized before the train heads back.
        LoadCarriages();
        IsSpeedUp = speedUp;
        iTween.Stop(gameObject);
        transform.position = speedUp ? pathSpeedUp[0] : path[0];
		speed = speedUp ? speedUpSpeed : defaultSpeed;
        Set(speedUp ? pathSpeedUp.nodes : path.nodes);
	}

    protected override void Set(Transform[] currentPath)
    {
        iTween.Stop(gameObject);
        PathBegin();
        float pathLength = 0f;
        // Same sum as in the steamship: nodes at x = 0, 4, 10 and 12 give 10, and the time is 10
        // divided by speed.
        for (int i = 1; i < currentPath.Length - 1; i++)
        {
            pathLength += Vector3.Distance(currentPath[i].position, currentPath[i - 1].position);
        }
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", currentPath,
            "time", pathLength / speed,
            "looktime", 0.5f,
            "easetype", iTween.EaseType.linear,
            "oncomplete", "PathDone"
        ));
    }

	protected override void PathDone()
	{
		// Unity's Vector3 equality is approximate; the train becomes available only at the last
		// node of the return path, and then its carriages become tappable again.
		available = (path.nodes[path.nodes.Length - 1].transform.position == transform.position);
		if (available)
		{
			OnReturn();
			SetCarriegesCollider(true);
		}
	}

	protected override void PathBegin()
	{
        SetCarriegesCollider(false);
        base.PathBegin();
	}

	private void SetCarriegesCollider(bool enable)
	{
        // IsGoing is set before the Go calls, because each Carriage.Go reads it.
        IsGoing = !enable;
		foreach (Carriage carriage in Carriages)
		{
			carriage.MyCollider.enabled = enable;
            carriage.Go();
		}
	}

	/// <summary>
	/// Flattens the reward sets in order; [[a, b], [c]] becomes [a, b, c].
	/// </summary>
	private Mimenia.SDK.Items.Item[] allRewards(List<Mimenia.SDK.Items.Item[]> rewards)
	{
		List<Mimenia.SDK.Items.Item> list = new List<Mimenia.SDK.Items.Item>();
		foreach (Mimenia.SDK.Items.Item[] rewardSet in rewards)
		{
			foreach (Mimenia.SDK.Items.Item item in rewardSet)
			{
				list.Add(item);
			}
		}
		return list.ToArray();
	}

	/// <summary>
	/// Метод инициализации вагонов
	/// </summary>
	public void InitCarriages()
	{
        CBQuestManager questManager = Player.Active.Quests;

		// A locked train only clears every carriage.
		if (!unlocked)
		{
			foreach (Carriage carr in Carriages)
			{
				carr.Clear();
			}
			return;
		}
		int index = 0;
		int carriageCount = Carriages.Length;
		if (questManager.TrainBonus.Count > 0)
		{
			// With more reward sets than carriages, such as 5 sets for 3 carriages, all sets go to
			// the first carriage, the bonus list is emptied and the other carriages are cleared.
			if (carriageCount < questManager.TrainBonus.Count)
			{
                Carriages[0].HaveReward(allRewards(questManager.TrainBonus));
                questManager.TrainBonus.Clear();
				index = 1;
				while (index < carriageCount)
				{
					Carriages[index].Clear();
					index++;
				}
			}
			else if (carriageCount > questManager.TrainBonus.Count)
			{
				// With fewer sets, set i goes to carriage i and the spare carriages are cleared;
				// here the bonus list stays as it is.
				while (index < questManager.TrainBonus.Count)
				{
					Carriages[index].HaveReward(questManager.TrainBonus[index]);
					index++;
				}
				if (index < carriageCount)
				{
					while (index < carriageCount)
					{
						Carriages[index].Clear();
						index++;
					}
				}
			}
			else
			{
				// With equal counts, each carriage gets the set with its own index.
				while (index < questManager.TrainBonus.Count)
				{
					Carriages[index].HaveReward(questManager.TrainBonus[index]);
					index++;
				}
			}
		}
		else
		{
			var trainQuest = questManager.TrainQuest;
			// Tasks beyond the number of carriages are skipped.
			foreach (OtherQuestTask task in trainQuest.tasks)
			{
				if (index < carriageCount)
				{
					Carriages[index].NeedItem(task);
					index++;
				}
			}
			if (index < carriageCount)
			{
				while (index < carriageCount)
				{
					Carriages[index].Clear();
					index++;
				}
			}
		}
	}

	/// <summary>
	/// Метод загрузки вагонов
	/// </summary>
	private void LoadCarriages()
	{
        // Rebuilding happens only when the length differs, and the array is always new, so slots
        // after the first are always created again, and the old ones destroyed.
        var count = Player.Active.Quests.trainCarriageCount;
        // A null Carriages array is never rebuilt; the first slot always reuses defaultCarriage
        // with Index 0.
        if (Carriages != null && Carriages.Length != count)
		{
            foreach (Carriage old in Carriages)
                if (old != defaultCarriage)
                    Destroy(old.gameObject);
            Carriages = new Carriage[count];

            Carriages[0] = defaultCarriage;
            defaultCarriage.Index = 0;

            Vector3 pos = defaultCarriage.transform.localPosition;
            for (int i = 1; i < count; i++)
			{
				if (Carriages[i] == null)
				{
                    Carriage go = Instantiate(defaultCarriage);
                    go.Index = i;
                    go.transform.SetParent(defaultCarriage.transform.parent);
                    // Offsets add up, so the clone at index i sits i steps of DeltaX, DeltaY and
                    // DeltaZ from the first carriage.
                    pos.x += DeltaX;
                    pos.y += DeltaY;
                    pos.z += DeltaZ;
                    go.transform.localPosition = pos;
                    go.transform.localScale = defaultCarriage.transform.localScale;
					go.transform.localRotation = Quaternion.identity;
					Carriages[i] = go;
				}
			}
		}
	}
}
