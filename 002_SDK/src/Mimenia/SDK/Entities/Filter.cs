using System;

namespace Mimenia.SDK.Entities
{
    public static class Filter<TGlobal, TLocal>
    {
        public static TLocal GetLocals(DatabaseEntry entry) { throw new NotImplementedException(); }
    }
}
