using System;

namespace Mimenia.SDK.Entities
{
    public class FilterValuesLocalData
    {
        public T GetValue<T>(string key, T defaultValue) { throw new NotImplementedException(); }
    }
}
