/*
 * Reports gameplay, economy and purchase events to Firebase Analytics, and sends purchases and
 * friend counts to Tapjoy as well. A single persistent instance is created in Awake and subscribes
 * to static events on Player, PlayerItems, tutorials, quests, EntityBuilder and purchases. It
 * turns each of these into a named event, most of which carry the current level plus coin and gem
 * counts. Most loggers first check IsLogEvent, so they send nothing until the current player has
 * loaded. The static FirstSession flag is set when no saves exist and cleared after a long pause;
 * while it is set, several events also get an "_s1" copy.
 */
using UnityEngine;
using Firebase.Analytics;
using Mimenia.SDK.GUI;
using Mimenia.SDK.IAP;
using MimeniaClocks = Mimenia.SDK.Tools.Clocks;
using ItemsLib = Mimenia.SDK.Items.PlayerItems;
using Mimenia.SDK.BannerRouter;
using System.Runtime.InteropServices;

namespace Mimenia.SDK.Plugins
{
    public class Statistics : MonoBehaviour
    {

        /// <summary>
        /// Set in Awake when the player has no saves, and cleared by OnApplicationPause. While it
        /// is true, LevelUp, TrackPurchase, tutorial steps, PreloaderPhase and experience quarters
        /// also emit their first-session variants.
        /// </summary>
        public static bool FirstSession = false;

        /// <summary>
        /// Name of the last event PreloaderPhase sent, kept so that an immediate repeat of the same
        /// phase is dropped.
        /// </summary>
        private static string exLoadEvent = string.Empty;
        private static Statistics instance;

        //tutorial data
        public int tutorialMaxLevel = 5;

        /// <summary>
        /// Last experience quarter seen by the items handler. A quarter event fires only when a
        /// value in 1..3 differs from this one.
        /// </summary>
        private static int lastQuater = 0;
        /// <summary>
        /// Clock value recorded when the app pauses, compared against the clock on resume.
        /// </summary>
        private static long pauseTime = 0;

        /// <summary>
        /// Tutorial steps are logged only while this holds. With the default limit of 5, steps
        /// taken at level 6 or higher are ignored.
        /// </summary>
        private bool isTutorial
        {
            get { return Player.Current == null || Player.Current.level <= this.tutorialMaxLevel; }
        }

        /// <summary>
        /// Logs "user_stuck_" plus the given item, with level, coins and gems. It reads
        /// Player.Current directly without the IsLogEvent gate, so a current player must already be
        /// set.
        /// </summary>
        public static void UserStuck(string pItem)
        {
            var l_Name = string.Format("user_stuck_{0}", pItem);

            FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
        }

        public static void VoteRequest()
        {
            if (!IsLogEvent())
                return;
            // The event name is the enum member's name as written, for example VOTE_REQUEST.
            string l_Name = StatisticTag.VOTE_REQUEST.ToString();
            FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
        }

        public static void VoteFollow()
        {
            if (!IsLogEvent())
                return;
            string l_Name = StatisticTag.VOTE_FOLLOW.ToString();
            FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
        }

        /// <summary>
        /// Called from the Player.OnLevelUp subscription. Sends a banner-router level event,
        /// Firebase's standard level_up event and a per-level "level_got_N" event, plus
        /// "level_got_N_s1" during the first session. The name comes from pLevel, while every
        /// parameter reads Player.Current.level.
        /// </summary>
        private void LevelUp(int pLevel)
        {
            if (!IsLogEvent())
                return;
            var l_Name = string.Format("level_got_{0}", pLevel);

            BannerRouter.BannerRouter.SetEvent(RouterEvent.PLAYER_LEVEL_UP, Player.Current.level.ToString());
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelUp,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
            FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
            if (FirstSession)
                FirebaseAnalytics.LogEvent(l_Name + "_s1",
                             new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                             new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                             new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                             );
        }

        public static void CityRenamed()
        {
            if (!IsLogEvent())
                return;
            string l_Name = StatisticTag.TOWN_NAMED.ToString();
            FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
        }

        /// <summary>
        /// Reports the purchase to Tapjoy under the good's tag at its USD price, then sends
        /// Firebase's ecommerce purchase event three ways: plain, suffixed with the level and
        /// "_s2", and with "_s1" during the first session. For example, at level 7 the suffixed
        /// names end in "_7_s2" and "_7_s1". The location parameter is whatever UIBank.statisticTag
        /// holds at that moment.
        /// </summary>
        public static void TrackPurchase(VirtualGood pGood)
        {
            if (!IsLogEvent())
                return;
            var l_Name = string.Format("purchase_{0}", pGood._tag);
            TapjoyUnity.Tapjoy.TrackPurchase(pGood.tag, "USD", pGood._price, null);
            TapjoyUnity.Tapjoy.TrackEvent("Monetization", "Purchase", UIBank.statisticTag.ToString(), pGood.tag,
                FirebaseAnalytics.ParameterLevel, (long)Player.Current.level);

            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase,
                new Parameter(FirebaseAnalytics.ParameterCurrency, "USD"),
                new Parameter(FirebaseAnalytics.ParameterLocation, UIBank.statisticTag.ToString()),
                new Parameter(FirebaseAnalytics.ParameterValue, pGood._price),
                new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
            );
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase + "_" + Player.Current.level.ToString() + "_s2",
                new Parameter(FirebaseAnalytics.ParameterCurrency, "USD"),
                new Parameter(FirebaseAnalytics.ParameterLocation, UIBank.statisticTag.ToString()),
                new Parameter(FirebaseAnalytics.ParameterValue, pGood._price),
                new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
            );
            if (FirstSession)
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEcommercePurchase + "_" + Player.Current.level.ToString() + "_s1",
                    new Parameter(FirebaseAnalytics.ParameterCurrency, "USD"),
                    new Parameter(FirebaseAnalytics.ParameterLocation, UIBank.statisticTag.ToString()),
                    new Parameter(FirebaseAnalytics.ParameterValue, pGood._price),
                    new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                    new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                    new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                );
        }

        public static void SetAge(int pVal)
        {
        }

        public static void SetGender(string pVal)
        {
        }

        /// <summary>
        /// Takes the first run of exactly four digits that a non-digit ends, parses it as a year
        /// and passes the current year minus it to SetAge. For example, "1990-05-12" yields 1990 at
        /// the first '-'. In "12.05.1990" the last run is never checked, because no character
        /// follows it. Runs of any other length are discarded at each separator.
        /// </summary>
        public static void SetBDate(string pVal)
        {
            string l_age = string.Empty;
            foreach (char c in pVal)
            {
                if (c >= '0' && c <= '9')
                    l_age += c;
                else
                {
                    if (l_age.Length == 4)
                    {
                        int age = 0;
                        if (int.TryParse(l_age, out age))
                        {
                            SetAge(System.DateTime.Now.Year - age);
                            return;
                        }
                    }
                    l_age = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sends the count to Tapjoy, and to Firebase as the text user property "friends".
        /// </summary>
        public static void SetUserFriendCount(int pCount)
        {
            TapjoyUnity.Tapjoy.SetUserFriendCount(pCount);
            FirebaseAnalytics.SetUserProperty("friends", pCount.ToString());
        }

        /// <summary>
        /// Turns an item-count change into a Firebase earn or spend currency event. A positive
        /// count is earned; a negative count is spent with its sign flipped, so the value is always
        /// positive; zero sends nothing. The item name and id are built from the tag plus the
        /// object name and normalised by FireBaseName. For example, tag BUILD with object "Chest
        /// (1)" becomes "BUILD_CHEST_".
        /// </summary>
        private void CurrencyChange(string pCurrency, int pCount, StatisticTag pTag, GameObject pObject)
        {
            string l_Name = pTag.ToString();
            if (pObject != null)
                l_Name += "_" + pObject.name;
            l_Name = FireBaseName(l_Name);
            if (pCount > 0)
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventEarnVirtualCurrency,
                   new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, pCurrency),
                   new Parameter(FirebaseAnalytics.ParameterValue, pCount),
                    new Parameter(FirebaseAnalytics.ParameterItemName, l_Name),
                   new Parameter(FirebaseAnalytics.ParameterItemId, l_Name)
                   );
            else if (pCount < 0)
                FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSpendVirtualCurrency,
                    new Parameter(FirebaseAnalytics.ParameterVirtualCurrencyName, pCurrency),
                    new Parameter(FirebaseAnalytics.ParameterValue, -pCount),
                    new Parameter(FirebaseAnalytics.ParameterItemName, l_Name),
                    new Parameter(FirebaseAnalytics.ParameterItemId, l_Name)
                    );
        }

        /// <summary>
        /// Acts only in the first session. Builds "loading_N_s1", adding "_S" when the sub-number S
        /// is above 0, and skips a name equal to the previous one. Calls of (2), (2) log once,
        /// while (2), (2,1), (2) log three times.
        /// </summary>
        public static void PreloaderPhase(int pNumber, int pSubNum = 0)
        {
            if (!FirstSession)
                return;
            string l_event = "loading_" + pNumber + "_s1";
            if (pSubNum > 0)
                l_event += "_" + pSubNum;
            if (l_event.Equals(exLoadEvent))
                return;
            exLoadEvent = l_event;
            FirebaseAnalytics.LogEvent(l_event);
        }

        /// <summary>
        /// Gate used by most loggers: a current player exists, reports itself as current and has
        /// finished loading.
        /// </summary>
        private static bool IsLogEvent()
        {
            return Player.Current != null && Player.Current.IsCurrent() && Player.Current.Loaded;
        }

        /// <summary>
        /// Only in the first session. On pause it stores the clock. On resume it ends the first
        /// session if the clock moved by more than 180 and a loaded player exists. A resume while
        /// pauseTime is still 0 changes nothing.
        /// </summary>
        private void OnApplicationPause(bool _isPaused)
        {
            if (FirstSession)
            {
                if (_isPaused)
                    pauseTime = MimeniaClocks.UnixTime;
                else if (pauseTime > 0 && Player.Current != null && Player.Current.Loaded && MimeniaClocks.UnixTime - pauseTime > 180)
                    FirstSession = false;
            }
        }

        /// <summary>
        /// Normalises text into an event name in several steps. It trims and uppercases the text
        /// and drops everything from the first '(' unless that '(' is the first character. It then
        /// replaces each character outside A-Z and 0-9 with '_', including accented letters, and
        /// collapses doubled underscores. Finally it cuts the result to 28 characters. For example,
        /// "t_Intro 2_Tap" becomes "T_INTRO_2_TAP".
        /// </summary>
        private static string FireBaseName(string pName)
        {
            string l_result = string.Empty;
            pName = pName.Trim().ToUpper();
            int bracer = pName.IndexOf('(');
            if (bracer > 0)
                pName = pName.Substring(0, bracer);
            foreach (char c in pName)
            {
                if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9')) //latin chars
                    l_result += c;
                else
                    l_result += "_";
            }
            // Replace works on non-overlapping pairs, so it repeats until no "__" remains after
            // index 0. For example, "A___B" becomes "A__B" and then "A_B".
            for (; l_result.IndexOf("__") > 0; l_result = l_result.Replace("__", "_")) ;
            return l_result.Length > 28 ? l_result.Substring(0, 28) : l_result;
        }

        /// <summary>
        /// The first instance becomes the singleton, survives scene loads, fixes FirstSession from
        /// save presence and registers every handler. Later copies destroy their GameObject, so
        /// each handler is registered once.
        /// </summary>
        private void Awake()
        {
            if (instance == null)
            {
                instance = this;

                FirstSession = !Player.HaveSaves;

                DontDestroyOnLoad(gameObject);

                // Acts only on the first load of the current player. Logs load_complete and, when
                // there is no social id, reports zero friends so the friends property still gets a
                // value.
                Player.OnAfterLoaded += (pPlayer, pIsFirstLoad) =>
                {
                    if (pIsFirstLoad && pPlayer.IsCurrent())
                    {
                        if (!IsLogEvent())
                            return;
                        var l_Name = string.Format("load_complete");

                        FirebaseAnalytics.LogEvent(l_Name,
                                    new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                                    new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                                    new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                                    );
                        if (string.IsNullOrEmpty(Mimenia.SDK.SocialPlatforms.SocialManager.id))
                            SetUserFriendCount(0);
                    }
                };
                // Forwards each level-up to LevelUp, which reads the new level from the player.
                Player.OnLevelUp += pPlayer =>
                {
                    LevelUp(pPlayer.level);
                };

                ItemsLib.OnGlobalStorageUp += (pStorage, pLevel) =>
                {
                    if (!IsLogEvent())
                        return;
                    // The format puts the level before the storage name, and a null storage uses
                    // "STORAGE". For example, storage "Barn" at level 3 gives "STORAGE_UP_3_BARN".
                    var l_Name = FireBaseName(string.Format("STORAGE_UP_{1}_{0}", pStorage == null ? "STORAGE" : pStorage.name, pLevel));

                    FirebaseAnalytics.LogEvent(l_Name,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
                };
                Tutorial.TutorialBase.OnGlobalContinueEvent += (pTutorial, pStageNum) =>
                {
                    // Besides the load gate, steps are dropped once the player is past
                    // tutorialMaxLevel.
                    if (!IsLogEvent() || !this.isTutorial)
                        return;
                    string l_Name = string.Empty;
                    // Without a named stage, only the tutorial name is used. Otherwise the name
                    // combines the tutorial, stage number and stage name: tutorial "Intro", stage
                    // 2 "Tap" gives "T_INTRO_2_TAP". In the first session, "_s1" is appended after
                    // normalisation.
                    if (pTutorial.Stage == null || string.IsNullOrEmpty(pTutorial.Stage.name))
                        l_Name = FireBaseName("t_" + pTutorial.name);
                    else
                        l_Name = FireBaseName("t_" + pTutorial.name + " " + pStageNum + "_" + pTutorial.Stage.name);

                    FirebaseAnalytics.LogEvent(l_Name);
                    if (FirstSession)
                        FirebaseAnalytics.LogEvent(l_Name + "_s1");
                };
                QuestActions.OnGlobalQuestActionEnd += (pName, pStageNum) =>
                {
                    if (!IsLogEvent())
                        return;
                    // This name is not normalised. A negative stage number leaves a trailing
                    // underscore, for example "end_intro_".
                    string l_Name = string.Format("end_{0}_{1}", pName, pStageNum >= 0 ? pStageNum.ToString() : string.Empty);

                    FirebaseAnalytics.LogEvent(l_Name);
                };
                ItemsLib.OnGlobalItemsUpdate += (pId, pCount, pObject, pStatisticTag) =>
                {
                    // This handler needs only a loaded player, not the IsCurrent check. Bank and
                    // basic currency changes go to CurrencyChange; experience is tracked only in
                    // the first session.
                    if (Player.Current != null && Player.Current.Loaded)
                    {
                        if (pId == ItemDatabase.instance.bankCurrencyId)
                            CurrencyChange(ItemDatabase.instance.bankCurrency.name, pCount, pStatisticTag, pObject);
                        else if (pId == ItemDatabase.instance.basicCurrencyId)
                            CurrencyChange(ItemDatabase.instance.basicCurrency.name, pCount, pStatisticTag, pObject);
                        else if (FirstSession && pId == Player.Current.Items.Experience.id)
                        {
                            // Quarter values outside 1..3 are only stored, so passing through 0 or
                            // 4 around a level-up lets the next 1 log again. For example, at level
                            // 4 moving from quarter 1 to 2 logs "quater_4_2_s1".
                            var l_quater = _PlayerExperience.LevelQuater(Player.Current);
                            if (l_quater > 3 || l_quater < 1)
                                lastQuater = l_quater;
                            else if (l_quater != lastQuater)
                            {
                                lastQuater = l_quater;
                                string l_Name = string.Format("quater_{0}_{1}_s1", Player.Current.level, l_quater);

                                FirebaseAnalytics.LogEvent(l_Name,
                            new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                            new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                            new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                            );
                            }
                        }
                    }
                };
                EntityBuilder.OnGlobalConfirm += (pEntity, pBool) =>
                {
                    if (!IsLogEvent())
                        return;
                    // Builds "BUILD_" plus the entity data name, without FireBaseName
                    // normalisation.
                    string l_event = string.Format("{0}_{1}", StatisticTag.BUILD.ToString(), pEntity.EntityData.name);

                    FirebaseAnalytics.LogEvent(l_event,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
                };
                EntityBuilder.OnGlobalBuilt += (pEntity, pBool) =>
                {
                    if (!IsLogEvent())
                        return;
                    // Same pattern for finished construction, prefixed with the COMPLETE tag name.
                    string l_event = string.Format("{0}_{1}", StatisticTag.COMPLETE, pEntity.EntityData.name);
                    FirebaseAnalytics.LogEvent(l_event,
                        new Parameter(FirebaseAnalytics.ParameterLevel, Player.Current.level.ToString()),
                        new Parameter(Player.Current.Items.Coins.name, Player.Current.Items.Coins.Count.ToString()),
                        new Parameter(Player.Current.Items.Gems.name, Player.Current.Items.Gems.Count.ToString())
                        );
                };
                // Every purchase goes through TrackPurchase, which applies its own IsLogEvent
                // gate.
                ItemsLib.OnGlobalPurchased += pGood =>
                {
                    TrackPurchase(pGood);
                };
            }
            else
                Destroy(gameObject);
        }
    }
}
