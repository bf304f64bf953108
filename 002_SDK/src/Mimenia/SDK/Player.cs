using System;
using System.Reflection;
using UnityEngine;
using Mimenia.SDK.Items;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Quests;

namespace Mimenia.SDK
{
    /// <summary>
    /// A town's player: its items, level and stored components (PlayerStored beside it), saved to
    /// PlayerPrefs.
    /// </summary>
    public class Player : MonoBehaviour
    {
        const string ItemsKey = "items";
        const string LevelKey = "level";
        const string EntitiesKey = "entities";

        static Player current;

        /// <summary>
        /// The local player (own town): the first one created.
        /// </summary>
        public static Player Current { get { return current; } }

        /// <summary>
        /// The town shown (the own one).
        /// </summary>
        public static Player Active { get { return current; } }

        public static bool HaveSaves { get { return PlayerPrefs.HasKey(ItemsKey); } }

        /// <summary>
        /// Around a load: (player, first load of the session).
        /// </summary>
        public static event Action<Player, bool> OnBeforeLoad;
        public static event Action<Player, bool> OnLoaded;
        public static event Action<Player, bool> OnAfterLoaded;
        public static event Action<Player> OnLevelUp;
        public static event Action<Player> OnLevelUpAnimation;
        public static event Action<Player> OnSaved;

        PlayerItems items;
        PlayerEntities entities;
        int playerLevel = 1;
        bool loaded;

        public int level { get { return playerLevel; } }
        public bool Loaded { get { return loaded; } }
        public string IMEI { get { return SystemInfo.deviceUniqueIdentifier; } }

        public PlayerItems Items { get { return items; } }
        public CBQuestManager Quests { get { return GetComponent<CBQuestManager>(); } }
        public Population Population { get { return GetComponent<Population>(); } }
        public QuestManagerBoard BoardQuests { get { return GetComponent<QuestManagerBoard>(); } }
        public QuestManagerCamelcade CamelcadeQuests { get { return GetComponent<QuestManagerCamelcade>(); } }
        public PlayerEntities Entities { get { return entities; } }

        public bool IsCurrent()
        {
            return this == current;
        }

        void Awake()
        {
            if (current == null)
                current = this;
            items = new PlayerItems(this);
            entities = new PlayerEntities(this);
            items.ItemsUpdatedEvent += OnItemsUpdated;
        }

        /// <summary>
        /// Loads the save (a new player when there is none) into the items, the entities, the
        /// stored components and the PlayerData sections.
        /// </summary>
        public void Load()
        {
            bool firstLoad = !loaded;
            if (OnBeforeLoad != null)
                OnBeforeLoad(this, firstLoad);

            PlayerStored[] stored = GetComponents<PlayerStored>();
            foreach (PlayerStored component in stored)
            {
                component.BeforeDeserialize();
            }
            items.Deserialize(Read(ItemsKey));
            playerLevel = PlayerPrefs.GetInt(LevelKey, 1);
            // Before the stored components: they (the quests) read the entities.
            entities.Deserialize(Read(EntitiesKey));
            foreach (PlayerStored component in stored)
            {
                component.Deserialize(Read(Key(component)));
            }
            PlayerData.Load(this);

            // Set before the events: their handlers (Statistics) act only for a loaded player.
            loaded = true;
            if (OnLoaded != null)
                OnLoaded(this, firstLoad);
            if (OnAfterLoaded != null)
                OnAfterLoaded(this, firstLoad);
        }

        /// <summary>
        /// Saves the loaded player to PlayerPrefs.
        /// </summary>
        public void Save()
        {
            if (!loaded)
                return;

            PlayerPrefs.SetString(ItemsKey, items.Serialize().ToJson());
            PlayerPrefs.SetInt(LevelKey, playerLevel);
            PlayerPrefs.SetString(EntitiesKey, entities.Serialize().ToJson());
            foreach (PlayerStored component in GetComponents<PlayerStored>())
            {
                JsonObject data = component.Serialize();
                if (data != null)
                    PlayerPrefs.SetString(Key(component), data.ToJson());
            }
            PlayerData.Save(this);
            PlayerPrefs.Save();

            if (OnSaved != null)
                OnSaved(this);
        }

        void OnApplicationPause(bool _pause)
        {
            if (_pause)
                Save();
        }

        void OnApplicationQuit()
        {
            Save();
        }

        /// <summary>
        /// Levels up while the experience reaches the next level's threshold.
        /// </summary>
        void OnItemsUpdated(int _id, int _change, Plugins.StatisticTag _tag)
        {
            if (_id != items.Experience.id)
                return;
            int[] thresholds = ItemDatabase.instance.levelExperience;
            while (playerLevel < thresholds.Length && items.Experience.Count >= thresholds[playerLevel])
            {
                playerLevel++;
                if (OnLevelUp != null)
                    OnLevelUp(this);
                if (OnLevelUpAnimation != null)
                    OnLevelUpAnimation(this);
            }
        }

        static JsonObject Read(string _key)
        {
            return PlayerPrefs.HasKey(_key) ? JsonObject.FromJson(PlayerPrefs.GetString(_key)) : null;
        }

        /// <summary>
        /// Save key of a stored component: its NameShort constant, else its type name.
        /// </summary>
        static string Key(PlayerStored _component)
        {
            FieldInfo field = _component.GetType().GetField("NameShort", BindingFlags.Public | BindingFlags.Static);
            return field != null ? (string)field.GetValue(null) : _component.GetType().Name;
        }
    }
}
