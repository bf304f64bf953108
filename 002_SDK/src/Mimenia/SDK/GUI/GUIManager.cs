using System;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public class GUIManager : MonoBehaviour
    {
        public static GUIManager Instance { get { throw null; } }
        public T GetWindow<T>() where T : WindowBase { throw null; }
        public void OpenWindow<T>() where T : WindowBase { throw null; }
        public void CallInQueue(Action action) { throw null; }
    }
}
