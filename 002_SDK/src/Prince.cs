using Mimenia.SDK;
using UnityEngine;

public class Prince : MonoBehaviour
{
    [SerializeField]
    private GameObject sword;
    [SerializeField]
    private QuestData neededQuest;

    void Start()
    {
        CBQuestManager.OnQuestComplete += OnQuestComplete;
        // The sword state is set once at start (after the player has loaded) from saved progress;
        // later completions arrive through the event.
        sword.SetActive(Player.Current.Quests.IsComplete(neededQuest));
    }

    void OnDestroy()
    {
        CBQuestManager.OnQuestComplete -= OnQuestComplete;
    }

    void OnQuestComplete(QuestActionsOrder obj)
    {
        // Only completion of the configured quest shows the sword; quests are matched by id.
        if (obj.OwnerQuest.id == neededQuest.id)
        {
            sword.SetActive(true);
        }
    }
}
