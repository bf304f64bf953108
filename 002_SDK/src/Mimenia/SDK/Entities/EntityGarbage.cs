using System;

namespace Mimenia.SDK.Entities
{
    public class EntityGarbage : EntityBase
    {
        public static event Action<EntityGarbage> OnRemoved;
    }
}
