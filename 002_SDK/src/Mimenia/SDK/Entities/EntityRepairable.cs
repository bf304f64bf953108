using System;
using Mimenia.SDK.Plugins;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// An entity that stands broken until repaired with the items its data names; a tap while
    /// broken repairs it.
    /// </summary>
    public class EntityRepairable : EntityBase
    {
        public static event Action<EntityRepairable> OnEntityRepaired;

        /// <summary>
        /// It was repaired.
        /// </summary>
        public event Action OnRepaired;

        bool isRepaired;

        public bool IsRepaired { get { return isRepaired; } }

        /// <summary>
        /// Repairs it once its repair price is paid (the missing items offered for gems), or at
        /// once when forced; false when it is repaired already.
        /// </summary>
        public bool TryRepair(bool forced)
        {
            if (isRepaired)
                return false;
            if (forced)
                Repair();
            else
                Payment.Pay(EntityData.RepairPrice, StatisticTag.REPAIR, Repair, null, ViewGameObject);
            return true;
        }

        void Repair()
        {
            isRepaired = true;
            OnRepaired.Execute();
            OnEntityRepaired.Execute(this);
        }

        public override void OnTap()
        {
            if (!TryRepair(false))
                base.OnTap();
        }

        public override JsonObject Serialize()
        {
            JsonObject save = base.Serialize();
            save["repaired"] = isRepaired;
            return save;
        }

        public override void Deserialize(JsonObject _data)
        {
            base.Deserialize(_data);
            isRepaired = _data.Get<bool>("repaired");
        }
    }
}
