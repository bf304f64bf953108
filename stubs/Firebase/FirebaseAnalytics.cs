namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static string EventEarnVirtualCurrency { get { throw null; } }
        public static string EventEcommercePurchase { get { throw null; } }
        public static string EventLevelUp { get { throw null; } }
        public static string EventSpendVirtualCurrency { get { throw null; } }
        public static string ParameterCurrency { get { throw null; } }
        public static string ParameterItemId { get { throw null; } }
        public static string ParameterItemName { get { throw null; } }
        public static string ParameterLevel { get { throw null; } }
        public static string ParameterLocation { get { throw null; } }
        public static string ParameterValue { get { throw null; } }
        public static string ParameterVirtualCurrencyName { get { throw null; } }
        public static void LogEvent(string name) { throw null; }
        public static void LogEvent(string name, params Parameter[] parameters) { throw null; }
        public static void SetUserProperty(string name, string property) { throw null; }
    }
}
