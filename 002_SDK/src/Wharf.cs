/*
 * Scene component for the ship wharf. On Start it sets the wharf animation from the ship repair
 * state, listens for later repairs, registers itself as the static Instance, raises OnWharfLoad
 * and may show the reward bubble. The wharf entity and its entrance point are looked up lazily
 * from the EntityView on first access.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Tools;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Wharf : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    public static Wharf Instance;

    private EntityBase entityWharf;
    public EntityBase EntityWharf
    {
        get
        {
            // With no EntityView the property returns null and tries again on the next access,
            // leaving the point at the transform position.
            if (entityWharf == null)
            {
                var ev = GetComponent<EntityView>();
                wharfPoint = transform.position;

                if (ev == null)
                    return null;

                entityWharf = ev.Entity;
                // entityWharf is already set at this point, so this property read returns the
                // cached entity without recursing.
                var cmod = EntityWharf.GetData<ComponentMapObjectData>();
                var s = cmod.Settings;
                if (s != null && s.SpecifyEntrance)
                {
                    wharfPoint = entityWharf.ViewObjectPosition + s.EntrancePosition;
                }
                else
                {
                    wharfPoint = transform.position;
                }
            }
            return entityWharf;
        }
    }

    [SerializeField]
    private BubbleButton bubble;

    private Vector3 wharfPoint;

    public Vector3 WharfPoint
    {
        get
        {
            // Reading EntityWharf makes sure the lazy lookup has run before wharfPoint is
            // returned; both branches return the same field.
            if (EntityWharf != null)
            {
                return wharfPoint;
            }
            else
            {
                return wharfPoint;
            }
        }
    }

    public static Action OnWharfLoad;

    /// <summary>
    /// The animation state is set with zero blend time, so it jumps straight to the repaired or
    /// broken look. Run at Start, once the player (whose entities make this view) has loaded.
    /// </summary>
    void Start()
    {
        bool isRepaired = Player.Current.Quests.ShipIsRepaired;

        animator.CrossFade(isRepaired ? "on" : "broken", 0f);

        CBQuestManager.OnShipRepaired += new System.Action(Quests_OnShipRepaired);

        Instance = this;
        OnWharfLoad.Execute();
        // The bubble is shown only once the wait after the ship timer has passed, and ShowBubble
        // also needs a pending reward.
        if (Player.Current.Quests.ShipIsRepaired && Player.Current.Quests.currentShipTimer + Player.Current.Quests.ShipWaitTime < Clocks.time)
        {
            ShowBubble();
        }
    }

    public void ShowBubble()
    {
        if (Player.Current.Quests.ShipRewardItem.Count > 0)
        {
            bubble.gameObject.SetActive(true);
        }
    }

    public void HideBubble()
    {
        bubble.gameObject.SetActive(false);
    }

    private void Quests_OnShipRepaired()
    {
        animator.CrossFade("on", 0f);
    }

    void OnDestroy()
    {
        // Unsubscribes from the static event so a destroyed wharf is not called back.
        CBQuestManager.OnShipRepaired -= Quests_OnShipRepaired;
    }
}
