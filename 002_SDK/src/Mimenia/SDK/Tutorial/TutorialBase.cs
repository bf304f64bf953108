using System;
using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    /// <summary>
    /// A tutorial (a cutscene) of the scene: it plays its stages one after another.
    /// </summary>
    public class TutorialBase : MonoBehaviour
    {
        public static event Action<TutorialBase> OnGlobalStopEvent;

        /// <summary>
        /// A tutorial went on to its next stage (its number).
        /// </summary>
        public static event Action<TutorialBase, int> OnGlobalContinueEvent;

        /// <summary>
        /// The tutorial playing, if any.
        /// </summary>
        public static TutorialBase Playing { get; private set; }

        /// <summary>
        /// The stage playing, null when none.
        /// </summary>
        public TutorialStage Stage { get; private set; }

        protected void Continue(TutorialStage _stage, int _number)
        {
            Playing = this;
            Stage = _stage;
            OnGlobalContinueEvent.Execute(this, _number);
        }

        protected void Stop()
        {
            Playing = null;
            Stage = null;
            OnGlobalStopEvent.Execute(this);
        }
    }
}
