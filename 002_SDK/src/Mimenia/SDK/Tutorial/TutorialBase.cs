using System;
using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    public class TutorialBase : MonoBehaviour
    {
        public static event Action<TutorialBase> OnGlobalStopEvent;
        public static event Action<TutorialBase, int> OnGlobalContinueEvent;
        public TutorialStage Stage { get { throw new NotImplementedException(); } }
    }
}
