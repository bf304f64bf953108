using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// Named sections of the player's save, kept by whoever subscribes them (each under its key in
    /// PlayerPrefs).
    /// </summary>
    public static class PlayerData
    {
        class Section
        {
            public Func<Player, object> save;
            public Action<Player, object> load;
        }

        static readonly Dictionary<string, Section> sections = new Dictionary<string, Section>();

        /// <summary>
        /// Adds a section: <paramref name="save"/> gives its data (null: nothing saved), <paramref
        /// name="load"/> takes it back (default when absent). Subscribed after the current player
        /// has loaded, it loads at once.
        /// </summary>
        public static void SerializationSubscribe<T>(string key, Func<Player, T> save, Action<Player, T> load)
        {
            Section section = new Section
            {
                save = p => save(p),
                load = (p, data) => load(p, data.Cast(default(T)))
            };
            sections[key] = section;
            if (Player.Current != null && Player.Current.Loaded)
                Load(Player.Current, key, section);
        }

        public static void SerializationUnsubscribe(string key)
        {
            sections.Remove(key);
        }

        internal static void Save(Player _player)
        {
            foreach (KeyValuePair<string, Section> pair in sections)
            {
                object data = pair.Value.save(_player);
                if (data != null)
                    PlayerPrefs.SetString(pair.Key, MiniJson.Serialize(data));
            }
        }

        internal static void Load(Player _player)
        {
            foreach (KeyValuePair<string, Section> pair in sections)
            {
                Load(_player, pair.Key, pair.Value);
            }
        }

        static void Load(Player _player, string _key, Section _section)
        {
            _section.load(_player, PlayerPrefs.HasKey(_key) ? MiniJson.Deserialize(PlayerPrefs.GetString(_key)) : null);
        }
    }
}
