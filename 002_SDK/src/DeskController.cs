/*
 * Sets one sprite per quest slot on a desk. The quest manager is taken from the current player by
 * the serialized type. OnEnable subscribes Refresh to that manager's updates and to item changes,
 * and OnDisable removes both handlers.
 */
using UnityEngine;
using Mimenia.SDK.Quests;
using Mimenia.SDK.Items;

public class DeskController : MonoBehaviour
{
    [TypeSerialisedFilter(typeof(QuestManagerBasic))]
    public TypeSerialized ManagerType;

    public Sprite IconActive;
    public Sprite IconReady;
    public Sprite IconComplete;

    public SpriteRenderer[] Icons;

    private QuestManagerBasic QuestManager;

    private void Refresh()
    {
        for (int i = 0; i < Icons.Length; ++i)
        {
            // Slot i shows the complete, ready or active sprite only for a visible quest that is
            // active or complete and has at least one task; in every other case the sprite is
            // cleared.
            QuestInfo info = QuestManager.ActiveQuests.Get(i);
            if (!QuestManager.hideQuests && info != null && 
                (info.state == QuestState.Active || info.state == QuestState.Complete) && info.tasks.Count > 0)
            {
                if (info.state == QuestState.Complete)
                    Icons[i].sprite = IconComplete;
                else
                    Icons[i].sprite = info.ready ? IconReady : IconActive;
            }
            else  Icons[i].sprite = null;
        }
    }

    private void OnEnable()
    {
        QuestManager = (QuestManagerBasic)Mimenia.SDK.Player.Current.GetComponent(ManagerType);
        QuestManager.OnUpdate += Refresh;
        QuestManager.Player.Items.ItemsUpdatedEvent += OnItems;
        Refresh();
    }



    void OnDisable()
    {
        QuestManager.OnUpdate -= Refresh;
        QuestManager.Player.Items.ItemsUpdatedEvent -= OnItems;
    }

    void OnItems(int _pId, int _pCount, Mimenia.SDK.Plugins.StatisticTag statisticTag)
    {
        Refresh();
    }
}
