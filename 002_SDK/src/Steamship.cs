/*
 * A vehicle that moves with iTween along a locked path, an outbound path, or a normal or sped-up
 * return path, and unlocks once quests report the ship repaired. On load it is placed at the end
 * of the return path while its timer runs, at the start of that path otherwise, or on the locked
 * path. SendShip and SummonShip set the speed and the one-shot return handler, then call Set.
 * PathDone marks the ship available only when it stands at the last node of the return path.
 */
using Mimenia.SDK;
using UnityEngine;

/// <summary>
/// Пароход, доступный с самого начала, ускорения его возвращения за кристаллы нет
/// </summary>
public class Steamship : Vehicle
{
    public const string locale_key = "steamship";

    public static Steamship instance;

    //Аниматор для обозначения включения/выключения поднятого трапа парохода 
    public Animator myAnimator;

    [SerializeField]
    private BezierPath path2;
    [SerializeField]
    private BezierPath pathSpeedUp;
    [SerializeField]
    private BezierPath pathLocked;

    [SerializeField]
    private GameObject smokeAnim;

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
			return Player.Current.Quests.ShipIsRepaired;
		}
	}

	private long cooldown
	{
		get
		{
            return Player.Current.Quests.currentShipTimer;
        }
	}

	private void OnLoad(Player player, bool first)
	{
		ToggleWiggle(false);
		// A timer above zero means the ship is away: it is placed at the last node of the return
		// path and gets the quest manager's ShipReturn handler.
		if (unlocked && cooldown > 0)
		{
			transform.position = path[path.count - 1];
			onReturnOnce = Player.Current.Quests.ShipReturn;
			if (onReturnOnce != null)
			{
				onReturn += onReturnOnce;
			}
		}
		else
		{
			if (!unlocked)
			{
				// A locked ship starts moving along the locked path at once.
				transform.position = pathLocked[0];
				Set(pathLocked.nodes);
				return;
			}
			transform.position = path[0];
		}
	}

	protected override void Awake()
	{
		base.Awake();
        instance = this;
        // A wharf load runs PathDone, which checks the ship's position against the end of the
        // return path.
        Wharf.OnWharfLoad += PathDone;
		// Loading is subscribed here, as the player loads before Start runs.
		Player.OnLoaded += OnLoad;

    }

	protected override void Start()
	{
		// Base Start is not called here.
    }

	void OnDestroy()
	{
		Wharf.OnWharfLoad -= PathDone;
		Player.OnLoaded -= OnLoad;
	}

	/// <summary>
	/// Команда отправки корабля
	/// </summary>
	public void SendShip(EventHandler onReturn = null)
	{
		// Only an available and unlocked ship can leave.
		if (!available || !unlocked)
		{
			return;
		}
		onReturnOnce = onReturn;
		if (onReturnOnce != null)
		{
			this.onReturn += onReturnOnce;
		}
		speed = defaultSpeed;
        Set(path2.nodes);
	}

	/// <summary>
	/// Команда начала подготовки к возвращению корабля
	/// </summary>
	/// <param name="onReturn">Отложенный обработчик команды возвращения корабля</param>
	public void SummonShip(EventHandler onReturn = null, bool speedUp = false)
	{
		// Summoning works only while the ship is away and unlocked.
		if (available || !unlocked)
		{
			return;
		}
		onReturnOnce = onReturn;
		if (onReturnOnce != null)
		{
			this.onReturn += onReturnOnce;
		}
		iTween.Stop(gameObject);
		smokeAnim.SetActive(false);
        transform.position = speedUp ? pathSpeedUp[0] : path[0];
		speed = speedUp ? speedUpSpeed : defaultSpeed;
		Set(speedUp ? pathSpeedUp.nodes : path.nodes);
	}

	protected override void Set(Transform[] currentPath)
	{
		iTween.Stop(gameObject);
		PathBegin();
		float pathLength = 0f;
		// The time comes from summed node distances: with nodes at x = 0, 4, 10 and 12, i runs 1
		// and 2, giving 4 + 6 = 10, so at speed 1 the move takes 10 seconds.
		for (int i = 1; i < currentPath.Length - 1; i++)
		{
			pathLength += Vector3.Distance(currentPath[i].position, currentPath[i - 1].position);
		}
        // When the move completes, iTween calls PathDone on this game object by name.
        iTween.MoveTo(gameObject, iTween.Hash(
            "path", currentPath,
            "time", pathLength / speed, 
            "looktime", 0.5f, 
            "easetype", "easeInOutSine", 
            "oncomplete", "PathDone"
        ));
    }

	protected override void PathDone()
	{
		myAnimator.CrossFade("Off", 0f);
		// Unity's Vector3 equality is approximate, so availability means standing at the return
		// path's last node; runs that end on the outbound or locked path leave it false.
		available = (path.nodes[path.nodes.Length - 1].transform.position == transform.position);
		if (available)
		{
			OnReturn();
			collider.enabled = true;
		}
	}

	protected override void PathBegin()
	{
		myAnimator.CrossFade("On", 0);
		base.PathBegin();
	}
}
