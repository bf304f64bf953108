/*
 * A vehicle on a Bezier path that opens the orders window when tapped. It unlocks from the board
 * quests' appear level and from a repaired port target. After the current player loads, it
 * subscribes to camera clicks and calls Start. StartShip puts it at the first path node and moves
 * the camera onto it. SpeedUp jumps it partway along the return path and raises its speed.
 */
using System.Collections;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;
using Mimenia.SDK.Entities;

/// <summary>
/// Корабль с ускорением за кристаллы
/// </summary>
public class FlyingShip : Vehicle
{
    /// <summary>
    /// Set in Awake, so it holds the most recently woken ship.
    /// </summary>
    public static FlyingShip instance;

    [SerializeField]
    [Tooltip("Путь корабля")]
    protected BezierPath pathFirst;
    [Tooltip("Нормальная скорость корабля")]
    public float defaultSpeed = 5f;
    [Tooltip("Скорость корабля при ускорении")]
    public float speedUpSpeed = 10f;
    public bool IsFirst { get; set; }

    public bool TargetIsRepaired
    {
        get
        {
            var eRepairable = (EntityPort)Player.Active.BoardQuests.GetTarget();
            return eRepairable != null
                ? eRepairable.IsRepaired
                : false;
        }
    }

    public override bool unlocked
    {
        get
        {
            return Player.Active.BoardQuests.appearLevel <= Player.Active.level && TargetIsRepaired;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Player.OnAfterLoaded += PlayerOnOnAfterLoaded;
        instance = this;
    }

    void PlayerOnOnAfterLoaded(Player player, bool _isFirstLoad)
    {
        if (player.IsCurrent())
        {
            var eRepairable = (EntityPort)Player.Active.BoardQuests.GetTarget();
            if (eRepairable != null)
            {
                // Removing the handler before adding it leaves only one handler, however often the
                // player loads.
                GameCamera.OnClick -= OnClick;
                GameCamera.OnClick += OnClick;
                Start();
            }
        }
    }


    public void StartShip()
    {
        IsFirst = true;
        transform.position = pathFirst[0];
        IsGoingBack = false;
        IsPathReversed = false;
        Set(pathFirst.nodes);

        StartCoroutine(ShowShip(GameCamera.ZoomLevel.Normal));
    }

    private IEnumerator ShowShip(GameCamera.ZoomLevel zoomLevel)
    {
        // The camera starts following the ship and zooms two seconds after the ship starts.
        yield return new WaitForSeconds(2f);
        GameCamera.instance.Follow(transform);
        
        GameCamera.instance.Zoom(zoomLevel, false);
        
        yield return new WaitForSeconds(5f);
    }

    private void OnClick(Transform trans)
    {
        if (Player.Active.IsCurrent())
        {
            var entPort = Player.Active.Entities.GetEntity<EntityPort>();
            if (entPort != null)
            {
                // Taps on other objects, or taps while the ship is unavailable or the port is
                // unrepaired, are ignored.
                if (trans != transform || !available || !entPort.IsRepaired)
                    return;

                GUIManager.Instance.OpenWindow<UIOrdersInterface>();
            }
        }
    }

    /// <summary>
    /// The new modifier hides the base Send, so only calls made through a FlyingShip reference get
    /// the camera follow.
    /// </summary>
    public new void Send(EventHandler onReturn = null)
    {
        base.Send(onReturn);
        if (IsFirst)
        {
            StartCoroutine(ShowShip(GameCamera.ZoomLevel.Normal));
        }
    }

    protected override void PathBegin()
    {

        ToggleWiggle(false);

        base.PathBegin();

    }

    protected override void PathDone()
    {

        // Speed goes back to normal at the end of every run, including a sped-up one.
        speed = defaultSpeed;

        ToggleWiggle(true);

        base.PathDone();

        if (available)
        {
            Player.Active.BoardQuests.ShowSafe();
        }

    }

    public void SpeedUp()
    {
        speed = speedUpSpeed;
        // Jumps the ship to index 3 of the reversed nodes, so the return covers only the rest of
        // the path; the path needs at least four nodes.
        gameObject.transform.position = path.reverseNodes[3].position;
        Summon(null, 2);
        ReturnTime = -1;
    }

}
