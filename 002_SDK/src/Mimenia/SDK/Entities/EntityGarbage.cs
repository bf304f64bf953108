using System;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Garbage on the map: a tap clears it.
    /// </summary>
    public class EntityGarbage : EntityBase
    {
        public static event Action<EntityGarbage> OnRemoved;

        public override void OnTap()
        {
            Destroy();
            OnRemoved.Execute(this);
        }
    }
}
