using System;

namespace Mimenia.SDK.Items
{
    public static class ToolsDropper
    {
        public static EntityData[] GetDroppers(ItemData item) { throw new NotImplementedException(); }
    }
}
