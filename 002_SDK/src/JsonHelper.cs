/*
 * Extension reads for JsonObject that fall back instead of throwing when the object is null or the
 * key is missing; a present value is handed to Cast or CastNew to convert it.
 */
using JetBrains.Annotations;

    public static class JSONHelper
    {
        /// <summary>
        /// Returns _default when _obj is null or lacks _key; otherwise Cast converts the stored
        /// value, with _default passed as its fallback.
        /// </summary>
        public static TResult Get<TResult>(this JsonObject _obj, string _key, TResult _default = default(TResult)) {
            if (_obj == null) return _default;
            if (!_obj.ContainsKey (_key)) return _default;
            return _obj [_key].Cast<TResult>(_default);
        }
        
        /// <summary>
        /// On a null object or a missing key, _value keeps what the caller put in; otherwise its
        /// current value is the fallback passed to Cast.
        /// </summary>
        public static void Get<TResult>(this JsonObject _obj, string _key, ref TResult _value) {
            if (_obj == null) return;
            if (!_obj.ContainsKey (_key)) return;
            _value = _obj [_key].Cast(_value);
        }

        [NotNull]
        public static TResult GetForced<TResult>(this JsonObject _obj, string _key) where TResult : new()
        {
            // A missing key or a null object yields a fresh new TResult() instead of null, which
            // is what the NotNull mark relies on.
            return _obj == null || !_obj.ContainsKey (_key) ? new TResult() : _obj [_key].CastNew<TResult>();
        }
    }
