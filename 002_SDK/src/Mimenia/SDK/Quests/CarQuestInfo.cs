namespace Mimenia.SDK.Quests
{
    /// <summary>
    /// A quest of the delivery station: its tasks (those of the quest it is made from), its name
    /// and how it was made.
    /// </summary>
    public class CarQuestInfo : OtherQuestInfo
    {
        /// <summary>
        /// Number of a premade quest (from 1).
        /// </summary>
        public int Number;
        public bool IsPremade;
        public bool IsSpecialQuest;
        /// <summary>
        /// Localization key of the name.
        /// </summary>
        public string Name;

        public CarQuestInfo()
        {
        }

        /// <summary>
        /// Shares the quest's task array and rewards, which may still be filled in.
        /// </summary>
        public CarQuestInfo(OtherQuestInfo info) : base(info.tasks)
        {
            rewards = info.rewards;
        }

        public override JsonObject Serialize()
        {
            JsonObject data = base.Serialize();
            data["n"] = Number;
            data["p"] = IsPremade;
            data["s"] = IsSpecialQuest;
            data["name"] = Name;
            return data;
        }

        public override void Deserialize(JsonObject data)
        {
            base.Deserialize(data);
            Number = JSONHelper.Get<int>(data, "n");
            IsPremade = JSONHelper.Get<bool>(data, "p");
            IsSpecialQuest = JSONHelper.Get<bool>(data, "s");
            Name = JSONHelper.Get<string>(data, "name");
        }
    }
}
