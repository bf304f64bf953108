using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    /// <summary>
    /// A named stage of a tutorial: its actions, run in order.
    /// </summary>
    public class TutorialStage : MonoBehaviour
    {
        [SerializeField] private TutorialAction[] actions = new TutorialAction[0];

        public TutorialAction[] Actions { get { return actions; } }
    }
}
