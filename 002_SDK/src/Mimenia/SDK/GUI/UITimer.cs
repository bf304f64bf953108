using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class UITimer : WindowBase
    {
        public void Init(long time, Action onSpeedUp, string locKey, GameObject gameObject = null) { throw new NotImplementedException(); }
    }
}
