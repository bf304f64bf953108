namespace TapjoyUnity
{
    public class Tapjoy
    {
        public delegate void OnConnectSuccessHandler();
        public delegate void OnConnectFailureHandler();
        public delegate void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance);
        public delegate void OnGetCurrencyBalanceResponseFailureHandler(string errorMessage);
        public delegate void OnEarnedCurrencyHandler(string currencyName, int amount);
        public static event Tapjoy.OnConnectSuccessHandler OnConnectSuccess;
        public static event Tapjoy.OnConnectFailureHandler OnConnectFailure;
        public static event Tapjoy.OnGetCurrencyBalanceResponseHandler OnGetCurrencyBalanceResponse;
        public static event Tapjoy.OnGetCurrencyBalanceResponseFailureHandler OnGetCurrencyBalanceResponseFailure;
        public static event Tapjoy.OnEarnedCurrencyHandler OnEarnedCurrency;
        public static bool IsConnected { get { throw null; } }
        public static void GetCurrencyBalance() { throw null; }
        public static void SpendCurrency(int amount) { throw null; }
        public static void SetUserLevel(int userLevel) { throw null; }
        public static void SetUserFriendCount(int friendCount) { throw null; }
        public static void TrackPurchase(string productId, string currencyCode, double productPrice, string campaignId = null) { throw null; }
        public static void TrackEvent(string category, string name, string parameter1, string parameter2, string value1Name, long value1) { throw null; }
    }
}
