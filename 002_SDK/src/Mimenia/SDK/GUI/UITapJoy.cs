using System;

namespace Mimenia.SDK.GUI
{
    public class UITapJoy : WindowBase
    {
        public void Show(int amount) { throw new NotImplementedException(); }
    }
}
