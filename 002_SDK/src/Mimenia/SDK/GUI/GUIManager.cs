using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Holds the game's windows (its children) and opens them.
    /// </summary>
    public class GUIManager : MonoBehaviour
    {
        private static GUIManager instance;

        private readonly Queue<Action> queue = new Queue<Action>();

        public static GUIManager Instance
        {
            get { return instance; }
        }

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// The window of type T, not opened.
        /// </summary>
        public T GetWindow<T>() where T : WindowBase
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                T window = transform.GetChild(i).GetComponent<T>();
                if (window != null)
                    return window;
            }
            return null;
        }

        public void OpenWindow<T>() where T : WindowBase
        {
            GetWindow<T>().Open();
        }

        /// <summary>
        /// Runs the action once no window is open, in the order the calls came.
        /// </summary>
        public void CallInQueue(Action _action)
        {
            queue.Enqueue(_action);
        }

        private void Update()
        {
            if (queue.Count == 0)
                return;

            for (int i = 0; i < transform.childCount; i++)
            {
                WindowBase window = transform.GetChild(i).GetComponent<WindowBase>();
                if (window != null && window.IsOpened)
                    return;
            }
            queue.Dequeue()();
        }
    }
}
