using System;
using Mimenia.SDK.GUI;

namespace Mimenia.SDK
{
    public class UIExtendStorageInterface : WindowBase
    {
        public static void Show() { throw new NotImplementedException(); }
    }
}
