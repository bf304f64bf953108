/*
 * Connects the game to Tapjoy. Once a connection succeeds, it fetches the currency balance and
 * prepares the shared "Default" offer placement. Any positive balance, whether from a balance
 * response or an earned-currency event, is spent in full and shown in the UITapJoy window. If
 * another balance arrives within 5 clock units, it is deferred to a fresh balance request two
 * seconds later. A static timer shows the "Banner" placement about every 300 seconds until a bank
 * bundle is found bought. Level-up and load events keep Tapjoy's user level in step with the
 * player.
 */
using UnityEngine;
using System.Collections;
using TapjoyUnity;
using Mimenia.SDK.GUI;

namespace Mimenia.SDK.Plugins
{
    public class TapjoyMimenia : MonoBehaviour
    {

        [System.NonSerialized]
        public bool isConnected = false;

        /// <summary>
        /// Clock value of the last credited balance, used to throttle addItems.
        /// </summary>
        private long lastTimeAdd = 0;

        /// <summary>
        /// Placements are static, so every instance and the static Show methods share them.
        /// </summary>
        private static TJPlacement place;
        private static TJPlacement banner;

        void Awake()
        {
            Tapjoy.OnConnectSuccess += this.HandleConnectSuccess;
            Tapjoy.OnConnectFailure += this.HandleConnectFailure;

            Tapjoy.OnGetCurrencyBalanceResponse += OnGetCurrencyBalanceResponseHandler;
            Tapjoy.OnGetCurrencyBalanceResponseFailure += OnGetCurrencyBalanceResponseFailureHandler;
            Tapjoy.OnEarnedCurrency += OnGetCurrencyEarnedHandler;

            Player.OnAfterLoaded += this.OnGameLoaded;
            Player.OnLevelUp += this.OnLevelUp;

            // Runs the success setup when the connection completed before this component
            // subscribed.
            if (Tapjoy.IsConnected)
                this.HandleConnectSuccess();
        }

        private void OnLevelUp(Player pPlayer)
        {
            Tapjoy.SetUserLevel(Player.Current.level);
        }

        void OnGameLoaded(Player pPlayer, bool firstLoad)
        {
            if (pPlayer.IsCurrent())
                Tapjoy.SetUserLevel(Player.Current.level);
        }

        void OnDestroy()
        {
            Tapjoy.OnConnectSuccess -= this.HandleConnectSuccess;
            Tapjoy.OnConnectFailure -= this.HandleConnectFailure;

            Tapjoy.OnGetCurrencyBalanceResponse -= OnGetCurrencyBalanceResponseHandler;
            Tapjoy.OnGetCurrencyBalanceResponseFailure -= OnGetCurrencyBalanceResponseFailureHandler;
            Tapjoy.OnEarnedCurrency -= OnGetCurrencyEarnedHandler;

            Player.OnAfterLoaded -= this.OnGameLoaded;
            Player.OnLevelUp -= this.OnLevelUp;
        }


        /// <summary>
        /// Banner countdown shared by all instances. It starts at 300 and is reset to deltatime
        /// each time a banner is shown.
        /// </summary>
        static float timer = 300;
        static float deltatime = 300;

        void Update()
        {
            // At -15 the countdown is stopped for good, unless ShowBanner is called elsewhere and
            // resets it.
            if (TapjoyMimenia.timer < -15)
                return;
            TapjoyMimenia.timer -= Time.deltaTime / 1f;
            // The -10..0 window catches the moment the timer crosses zero. If a bank bundle is
            // bought, the timer jumps to -15 and the banners stop.
            if (TapjoyMimenia.timer < 0 && TapjoyMimenia.timer > -10)
            {
                if (string.IsNullOrEmpty(IAP.BankBundles.Buyed()) && Player.Current.level >= 0)
                {
                    ShowBanner();
                    return;
                }
                else
                    TapjoyMimenia.timer = -15;
            }
        }

        /// <summary>
        /// Restarts the countdown. The first call only creates the placement and requests content;
        /// later calls show the content if it is ready, or request it again.
        /// </summary>
        public static void ShowBanner()
        {
            TapjoyMimenia.timer = TapjoyMimenia.deltatime;
            if (TapjoyMimenia.banner == null)
            {
                TapjoyMimenia.banner = TJPlacement.CreatePlacement("Banner");
                TapjoyMimenia.banner.RequestContent();
            }
            else
            {
                if (TapjoyMimenia.banner.IsContentReady())
                    TapjoyMimenia.banner.ShowContent();
                else
                    TapjoyMimenia.banner.RequestContent();
            }
        }

        public static bool OffersCached
        {
            get
            {
                if (TapjoyMimenia.place == null) return false;
                return TapjoyMimenia.place.IsContentReady();
            }
        }

        /// <summary>
        /// Shows offers when they are cached; otherwise it starts loading them, so a later tap can
        /// show them. It does nothing beyond a log line before the connection has created the
        /// placement.
        /// </summary>
        public static void ShowOffers()
        {
            if (TapjoyMimenia.place == null)
            {
                Debug.Log("Place null");
                return;
            }
            if (TapjoyMimenia.place.IsContentReady() == true)
            {
                Debug.Log("Show");
                // The content is currently available.  Show it.
                TapjoyMimenia.place.ShowContent();
            }
            else
            {
                Debug.Log("request");
                TapjoyMimenia.place.RequestContent();
            }
        }

        void OnApplicationPause(bool p)
        {
            // On resume, cancels any pending delayed balance request and schedules a single new
            // one, then refreshes offer content that is not yet ready.
            if (!p)
            {
                StopAllCoroutines();
                StartCoroutine(lateAsk());
                if (place != null && !place.IsContentReady())
                    place.RequestContent();
            }
        }

        IEnumerator lateAsk()
        {
            yield return new WaitForSeconds(2);
            Tapjoy.GetCurrencyBalance();
        }

        /// <summary>
        /// Balances within 5 clock units of the last credit are deferred. For example, a credit at
        /// 100 and a response at 103 lead to a new balance request two seconds later instead.
        /// Otherwise the whole balance is spent and the amount is shown.
        /// </summary>
        void addItems(int balance)
        {
            if (Tools.Clocks.time - lastTimeAdd < 5)
            {
                StopAllCoroutines();
                StartCoroutine(lateAsk());
                return;
            }
            lastTimeAdd = Tools.Clocks.time;
            Tapjoy.SpendCurrency(balance);
            GUIManager.Instance.GetWindow<UITapJoy>().Show(balance);
        }

        void OnGetCurrencyEarnedHandler(string currencyName, int balance)
        {
            if (balance > 0)
                addItems(balance);
        }
        void OnGetCurrencyBalanceResponseHandler(string currencyName, int balance)
        {
            if (balance > 0)
                addItems(balance);
        }

        void OnGetCurrencyBalanceResponseFailureHandler(string errorMessage)
        {
        }

        public void HandleConnectSuccess()
        {
            Tapjoy.GetCurrencyBalance();
            isConnected = true;

            // The offer placement exists only after a successful connection, so OffersCached is
            // false and ShowOffers does nothing until then.
            place = TJPlacement.CreatePlacement("Default");
            place.RequestContent();
        }

        public void HandleConnectFailure()
        {
        }

        public void HandleViewWillOpen(int viewType)
        {
        }

        public void HandleViewDidOpen(int viewType)
        {
        }

        public void HandleViewWillClose(int viewType)
        {
        }

        public void HandleViewDidClose(int viewType)
        {
            // Fetches the balance after a view closes, so any currency earned there gets credited.
            Tapjoy.GetCurrencyBalance();
        }
    }
}
