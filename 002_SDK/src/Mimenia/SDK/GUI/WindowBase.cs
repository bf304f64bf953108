using UnityEngine;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Base of the game's windows. A window is its GameObject: shown while it is open, hidden while
    /// closed.
    /// </summary>
    public abstract class WindowBase : MonoBehaviour
    {
        private bool isOpened;

        /// <summary>
        /// The window is filling its list.
        /// </summary>
        protected bool isLoading;

        /// <summary>
        /// Time, in seconds, of the whole list fill animation.
        /// </summary>
        protected float AnimationTime = 0.5f;

        public bool IsOpened
        {
            get { return isOpened; }
        }

        protected virtual void Awake()
        {
        }

        public virtual void OnOpen()
        {
        }

        public virtual void OnClose()
        {
        }

        /// <summary>
        /// False keeps the window from opening.
        /// </summary>
        protected virtual bool TryOpen()
        {
            return true;
        }

        /// <summary>
        /// False keeps the window open.
        /// </summary>
        protected virtual bool TryClose()
        {
            return true;
        }

        public void Open()
        {
            if (!TryOpen())
                return;

            gameObject.SetActive(true);
            isOpened = true;
            OnOpen();
        }

        /// <summary>
        /// Opens the window for an entity tapped in the world; returns whether it opened.
        /// </summary>
        public virtual bool Open(EntityBase _entity)
        {
            Open();
            return isOpened;
        }

        public void Close()
        {
            if (!TryClose())
                return;

            isOpened = false;
            OnClose();
            gameObject.SetActive(false);
        }
    }
}
