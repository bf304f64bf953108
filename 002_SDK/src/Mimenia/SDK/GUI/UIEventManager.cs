using System;

namespace Mimenia.SDK.GUI
{
    public static class UIEventManager
    {
        public static event Action<int> onReciepeDragStart;
        public static event Action onReciepeDragEnd;
    }
}
