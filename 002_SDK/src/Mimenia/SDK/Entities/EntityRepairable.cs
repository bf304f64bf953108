using System;

namespace Mimenia.SDK.Entities
{
    public class EntityRepairable : EntityBase
    {
        public static event Action<EntityRepairable> OnEntityRepaired;
        public bool IsRepaired { get { throw new NotImplementedException(); } }
    }
}
