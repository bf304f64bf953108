namespace Mimenia.SDK.Entities
{
    public static class _FilterValuesHelper
    {
        /// <summary>
        /// The entity data's filter value under the key, else the default.
        /// </summary>
        public static T GetValue<T>(EntityData data, string key, T defaultValue)
        {
            FilterValuesLocalData locals = Filter<FilterValuesGlobalData, FilterValuesLocalData>.GetLocals(data);
            return locals != null ? locals.GetValue(key, defaultValue) : defaultValue;
        }
    }
}
