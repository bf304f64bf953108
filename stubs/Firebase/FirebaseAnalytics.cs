// Stands in for Firebase Analytics: events and user properties are printed and kept for the host to read.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventEarnVirtualCurrency = "earn_virtual_currency";
        public const string EventEcommercePurchase = "ecommerce_purchase";
        public const string EventLevelUp = "level_up";
        public const string EventSpendVirtualCurrency = "spend_virtual_currency";
        public const string ParameterCurrency = "currency";
        public const string ParameterItemId = "item_id";
        public const string ParameterItemName = "item_name";
        public const string ParameterLevel = "level";
        public const string ParameterLocation = "location";
        public const string ParameterValue = "value";
        public const string ParameterVirtualCurrencyName = "virtual_currency_name";

        /// <summary>Host hook: every event logged, in order, with its parameters.</summary>
        public static readonly List<KeyValuePair<string, Parameter[]>> Logged = new List<KeyValuePair<string, Parameter[]>>();
        /// <summary>Host hook: the user properties set.</summary>
        public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        public static void LogEvent(string name)
        {
            LogEvent(name, new Parameter[0]);
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Debug.Log("Firebase Analytics: " + name + string.Concat(parameters.Select(p => " " + p.Name + "=" + p.Value)));
            Logged.Add(new KeyValuePair<string, Parameter[]>(name, parameters));
        }

        internal static void Reset()
        {
            Logged.Clear();
            UserProperties.Clear();
        }

        public static void SetUserProperty(string name, string property)
        {
            Debug.Log("Firebase Analytics: user " + name + "=" + property);
            // A null property is stored as null here, whereas Firebase removes the user property
            // when it is set to null.
            UserProperties[name] = property;
        }
    }
}
