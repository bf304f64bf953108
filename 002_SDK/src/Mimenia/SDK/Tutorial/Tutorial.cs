using System.Collections;
using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    /// <summary>
    /// A tutorial that runs its stages' actions in order, each once the one before has completed
    /// (checked each frame).
    /// </summary>
    public class Tutorial : TutorialBase
    {
        /// <summary>
        /// Plays as the scene wakes in a new game (no save yet).
        /// </summary>
        public bool PlayOnAwake;

        [SerializeField] private TutorialStage[] stages = new TutorialStage[0];

        void Awake()
        {
            if (PlayOnAwake && !Player.HaveSaves)
                Begin();
        }

        public void Begin()
        {
            StartCoroutine(Play());
        }

        IEnumerator Play()
        {
            for (int i = 0; i < stages.Length; i++)
            {
                Continue(stages[i], i);
                foreach (TutorialAction action in stages[i].Actions)
                {
                    yield return null;
                    action.Run();
                    while (!action.IsComplete)
                        yield return null;
                }
            }
            Stop();
        }
    }
}
