using System;
using Mimenia.SDK.Entities;

namespace Mimenia.SDK
{
    public class EntityPort : EntityRepairable
    {
        public void ForceStart() { throw new NotImplementedException(); }
    }
}
