using System;

namespace Mimenia.SDK.Entities
{
    public static class _FilterValuesHelper
    {
        public static T GetValue<T>(EntityData data, string key, T defaultValue) { throw new NotImplementedException(); }
    }
}
