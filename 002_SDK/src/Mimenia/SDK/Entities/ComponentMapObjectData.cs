using System;

namespace Mimenia.SDK.Entities
{
    public class ComponentMapObjectData
    {
        public MapObjectSettings Settings { get { throw new NotImplementedException(); } }
        public bool IsClickable { get { throw new NotImplementedException(); } }
    }
}
