/*
 * A customer that buys a random number of items, then walks back to the wharf and is removed.
 * After each sale it either heads to the wharf, once its counter is spent, or waits five seconds
 * and takes a new quest. Each completed quest lowers the counter. Stopping at the wharf destroys
 * its view and raises OnBack, while stopping elsewhere clears the target and plays a greeting.
 */
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;
using System.Collections;
using UnityEngine;

public class EntityTourist : EntityCustomer
{
    public System.Action OnBack;

    [SerializeField]
    private int itemCounterMin = 3;

    [SerializeField]
    private int itemCounterMax = 5;

    public int ItemCounter
    {
        get;
        set;
    }

    private void Awake()
    {
        // -1 marks the counter as not yet rolled, so Init knows to pick a random amount.
        ItemCounter = -1;
    }

    protected override void Init()
    {
        // A tourist with nothing left to buy skips setup entirely.
        if (ItemCounter == 0) return;

        base.Init();

        if (ItemCounter == -1)
        {
            // The integer overload of Range excludes its upper bound, so the +1 makes it
            // inclusive: with 3 and 5 the result is 3, 4 or 5.
            ItemCounter = UnityEngine.Random.Range(itemCounterMin, itemCounterMax + 1);
        }

        OnSold += (EntityCitizen citizen, QuestInfo info) =>
        {
            if (ItemCounter == 0 || Target == Wharf.Instance.EntityWharf)
            {
                StartMoving(Wharf.Instance.EntityWharf);
            }
            else
            {
                ViewObject.StartCoroutine(WaitAndTakeQuest());
            }
        };
    }

    public void BackToShip()
    {
        MoveStop();

        StartMoving(Wharf.Instance.EntityWharf);
    }

    protected override void OnStop(Unit _unit)
    {
        // A stop while the unit still reports moving is ignored.
        if (unit.IsMoving) return;

        if (Wharf.Instance.EntityWharf == null)
        {
            ViewObjectDestroy();
        }
        else
        {
            if (Target == Wharf.Instance.EntityWharf)
            {
                ViewObjectDestroy();

                OnBack.Invoke();
            }
            else
            {
                Target = null;
                PlayHello(unit.appearance.IdleAnimationStates.GetRandom());
            }
        }
    }

    public IEnumerator WaitAndTakeQuest()
    {
        yield return new WaitForSeconds(5f);

        TakeQuest();
    }

    protected override void CompleteQuest()
    {
        base.CompleteQuest();

        PlayJoy();

        ItemCounter--;
    }

    protected override bool CanTakeQuest()
    {
        if (CurrentEntityState == EntityState.IDLE) return false;

        if (Quest != null || !Player.IsCurrent()) return false;

        return true;
    }
}
