using System;

namespace Mimenia.SDK
{
    public static class PlayerData
    {
        public static void SerializationSubscribe<T>(string key, Func<Player, T> save, Action<Player, T> load) { throw null; }
        public static void SerializationUnsubscribe(string key) { throw null; }
    }
}
