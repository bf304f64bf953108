using System;
using UnityEngine;

namespace Mimenia.SDK.Tutorial
{
    public abstract class TutorialAction : MonoBehaviour
    {
        protected virtual void Begin() { throw new NotImplementedException(); }
        protected void Complete() { throw new NotImplementedException(); }
    }
}
