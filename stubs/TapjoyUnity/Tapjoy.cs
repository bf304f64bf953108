// Stands in for the Tapjoy Unity plug-in: connection, the virtual-currency balance (credited by the host) and tracking calls.
using System.Collections.Generic;
using UnityEngine;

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

        public const string CurrencyName = "Currency";

        /// <summary>Host hook: the calls the game made (user level, tracking, spending, content shown), in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        private static int balance;

        public static bool IsConnected { get; private set; }

        internal static void Reset()
        {
            OnConnectSuccess = null;
            OnGetCurrencyBalanceResponse = null;
            OnGetCurrencyBalanceResponseFailure = null;
            OnEarnedCurrency = null;
            IsConnected = false;
            balance = 0;
            Calls.Clear();
        }

        /// <summary>Host hook: connects (as the Tapjoy prefab does at start-up) and raises OnConnectSuccess.</summary>
        public static void Connect()
        {
            // Connecting never fails and raises OnConnectSuccess within the call; the plug-in
            // connects asynchronously and may raise OnConnectFailure instead.
            IsConnected = true;
            if (OnConnectSuccess != null)
                OnConnectSuccess();
        }

        /// <summary>Host hook: the user earned currency on Tapjoy's side (e.g. finished an offer).</summary>
        public static void Earn(int _amount)
        {
            balance += _amount;
            if (OnEarnedCurrency != null)
                OnEarnedCurrency(CurrencyName, _amount);
        }

        public static void GetCurrencyBalance()
        {
            // The reply comes within this call, not later from Tapjoy's server.
            if (!IsConnected)
            {
                if (OnGetCurrencyBalanceResponseFailure != null)
                    OnGetCurrencyBalanceResponseFailure("Tapjoy is not connected");
            }
            else if (OnGetCurrencyBalanceResponse != null)
                OnGetCurrencyBalanceResponse(CurrencyName, balance);
        }

        public static void SpendCurrency(int amount)
        {
            // The balance is unchecked and may go below zero, with no spend response raised;
            // Tapjoy's server refuses spends above the balance.
            balance -= amount;
            Record("SpendCurrency " + amount + ", balance " + balance);
        }

        public static void SetUserLevel(int userLevel)
        {
            Record("SetUserLevel " + userLevel);
        }

        public static void SetUserFriendCount(int friendCount)
        {
            Record("SetUserFriendCount " + friendCount);
        }

        public static void TrackPurchase(string productId, string currencyCode, double productPrice, string campaignId = null)
        {
            Record("TrackPurchase " + productId + " " + productPrice + " " + currencyCode);
        }

        public static void TrackEvent(string category, string name, string parameter1, string parameter2, string value1Name, long value1)
        {
            Record("TrackEvent " + category + " " + name + " " + parameter1 + " " + parameter2 + " " + value1Name + "=" + value1);
        }

        internal static void Record(string _call)
        {
            Debug.Log("Tapjoy: " + _call);
            Calls.Add(_call);
        }
    }
}
