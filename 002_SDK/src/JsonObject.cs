/*
 * Dictionary- and list-backed JSON containers that turn text into objects and back through
 * MiniJson, with pretty printing for ToString.
 */
using System;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Mimenia.SDK;

    public class JsonObject : Dictionary<string, object> {
        public JsonObject()
            : base() { }

        public JsonObject(IDictionary<string, object> _dictionary)
            : base(_dictionary) { }

        /// <summary>
        /// The two-argument indexer goes through JSONHelper.Get, so a missing key returns _default
        /// instead of throwing KeyNotFoundException.
        /// </summary>
        public object this[string _key, object _default] {
            get { return this.Get(_key, _default); }
		}

		public void Set(string _key, object _value)
		{
			this.Replace(_key, _value);
		}

		public string ToJson()
		{
			return ToJson(this);
		}
		public static string ToJson(JsonObject _object)
		{
			return MiniJson.Serialize(_object);
		}

		/// <summary>
		/// The as cast returns null when the parsed text is not a JSON object, for example an array
		/// or a plain number.
		/// </summary>
		public static JsonObject FromJson(string _jsonString)
		{
			return MiniJson.Deserialize(_jsonString) as JsonObject;
		}

		/// <summary>
		/// If prettyPrint returns null, ToString gives an empty string instead.
		/// </summary>
		public override string ToString() {
			return JsonFormatter.prettyPrint(ToJson(this)) ?? string.Empty;
		}
	}

	public class JsonArray : List<object> {
		public JsonArray() : base()
        {
			
		}

		public JsonArray (IEnumerable<object> collection) : base(collection)
        {

		}

		public JsonArray(int capacity) : base(capacity)
        {
			
		}

		public string ToJson()
		{
			return ToJson(this);
		}
		public static string ToJson(JsonArray _object)
		{
			return MiniJson.Serialize(_object);
		}

		/// <summary>
		/// Gives null when the root of the text is not a JSON array.
		/// </summary>
		public static JsonArray FromJson(string _jsonString)
		{
			return MiniJson.Deserialize(_jsonString) as JsonArray;
		}
	}
