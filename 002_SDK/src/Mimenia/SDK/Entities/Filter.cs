using System.Linq;

namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// Filter values of database entries: TLocal is an entry's own component among its components.
    /// </summary>
    public static class Filter<TGlobal, TLocal>
    {
        /// <summary>
        /// The entry's TLocal values, null if it has none.
        /// </summary>
        public static TLocal GetLocals(DatabaseEntry entry)
        {
            return entry.ComponentList().OfType<TLocal>().FirstOrDefault();
        }
    }
}
