using System;

namespace Mimenia.SDK.GUI
{
    public class UIGemsGift : WindowBase
    {
        public void Init(Action onTake, int itemId, int count, string reasonKey) { throw new NotImplementedException(); }
    }
}
