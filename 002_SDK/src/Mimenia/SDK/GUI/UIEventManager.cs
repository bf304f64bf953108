using System;

namespace Mimenia.SDK.GUI
{
    /// <summary>
    /// Events of the interface that windows listen to.
    /// </summary>
    public static class UIEventManager
    {
        /// <summary>
        /// A recipe (item id) is picked up to be dragged; onReciepeDragEnd when it is let go.
        /// </summary>
        public static Action<int> onReciepeDragStart;
        public static Action onReciepeDragEnd;
    }
}
