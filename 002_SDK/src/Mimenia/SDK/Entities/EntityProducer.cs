using System;

namespace Mimenia.SDK.Entities
{
    public class EntityProducer : EntityBase
    {
        public static event Action<EntityProducer> OnCollect;
    }
}
