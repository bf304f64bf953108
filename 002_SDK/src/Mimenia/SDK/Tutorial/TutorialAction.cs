using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    /// <summary>
    /// A step of a tutorial: Begin runs when the tutorial reaches it; Complete lets the tutorial go
    /// on.
    /// </summary>
    public abstract class TutorialAction : MonoBehaviour
    {
        public bool IsComplete { get; private set; }

        public void Run()
        {
            IsComplete = false;
            Begin();
        }

        protected abstract void Begin();

        protected void Complete()
        {
            IsComplete = true;
        }
    }
}
