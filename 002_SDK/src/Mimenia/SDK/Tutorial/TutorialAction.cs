using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    public abstract class TutorialAction : MonoBehaviour
    {
        protected virtual void Begin() { throw null; }
        protected void Complete() { throw null; }
    }
}
