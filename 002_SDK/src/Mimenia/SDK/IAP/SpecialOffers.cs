/*
 * Runs a timed special-offer cycle for the current player: on load or level-up it picks the first
 * eligible offer from the list, starts its countdown and shows the offer window, and when the time
 * runs out or the offered good is bought it clears the offer and starts a cooldown. The static
 * offertime and timeout values hold that state; they are persisted through PlayerData and read by
 * the offer window. Update polls on a throttled timer to expire offers and retry selection, and
 * ReFreshUI keeps the main-interface offer button in step.
 */
using System;
using System.Collections.Generic;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Items;
using Mimenia.SDK.Tools;
using UnityEngine;
using UnityEngine.Serialization;
using EventDispatcher = Mimenia.SDK.EventDispatcher;

namespace Mimenia.SDK.IAP
{
    public class SpecialOffers : MonoBehaviour
    {
        /// <summary>
        /// Clock time before which no new offer may start (the cooldown end); -1 means none is
        /// pending.
        /// </summary>
        public static long timeout = -1;
        /// <summary>
        /// Clock time at which the current offer ends; -1 means no offer is running.
        /// </summary>
        public static long offertime = -1;
        
        private OfferType Offer;
        
        /// <summary>
        /// Checked in list order, so earlier entries win when several offers qualify.
        /// </summary>
        public List<OfferType> offers = new List<OfferType>();

        private void Start()
        {
            Player.OnLoaded += OnPlayerLoad;
            Player.OnLevelUp += LevelUp;
            PlayerItems.OnGlobalPurchased += OnGlobalPurchased;
            // Both values are saved and restored under the "offers" key so a running offer or
            // cooldown survives a reload.
            PlayerData.SerializationSubscribe<JsonObject>("offers", Save, Load);

            UIMainInterface.MainInterface.SpecialOfferButton.onClick.AddListener(ShowOffer);
            ReFreshUI();
        }

        private void OnDestroy()
        {
            Player.OnLevelUp -= LevelUp;
            Player.OnLoaded -= OnPlayerLoad;
            PlayerItems.OnGlobalPurchased -= OnGlobalPurchased;
            
            UIMainInterface.MainInterface.SpecialOfferButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Buying the offered good ends the offer at once and starts its cooldown.
        /// </summary>
        void OnGlobalPurchased(VirtualGood pGood)
        {
            if (active && pGood.Equals(Offer.myGood))
            {
                StopOffer();
            }
        }

        private void OnPlayerLoad(Player pPlayer, bool firstLoad)
        {
            RefreshOffers(pPlayer.IsCurrent());
        }

        public void LevelUp(Player pPlayer)
        {
            RefreshOffers(pPlayer.IsCurrent());
        }

        /// <summary>
        /// Opens the offer window while an offer is live; otherwise it only refreshes the button,
        /// which hides it.
        /// </summary>
        void ShowOffer()
        {
	        if (active) {
		        GUIManager.Instance.GetWindow<UISuperOfferInterface>().Show (Offer);
	        } else {
		        ReFreshUI();
	        }
        }
        
        /// <summary>
        /// Seconds left before Update does its next check, so the work runs at most every half
        /// second or so rather than every frame.
        /// </summary>
        private float _tm = -1;
        void Update()
        {
        	
	        if (_tm > 0) {
		       	_tm -= Time.deltaTime;
		        return;
	        }
	        // While an offer runs, it is checked every 0.5 s and stopped once its end time has
	        // passed; otherwise the remaining time is shown on the main interface.
	        if (Offer != null)
	        {
		        _tm = 0.5f;
		        if (offertime < Clocks.time)
		        {
			        StopOffer ();
		        } else
		        {
			        UIMainInterface.MainInterface.UpdateOfferTime(offertime - Clocks.time);
		        }
	        }
	        else if (timeout > 0) {
		        // A cooldown is stored, so offer selection is retried every 2 s; RefreshOffers
		        // itself does nothing until the cooldown has passed.
		        _tm = 2f;
		        RefreshOffers(Player.Current.IsCurrent());
	        }
	        else if (timeout > Clocks.time)
	        {
		        _tm = Clocks.time - timeout;
	        } else
	        {
		        // With nothing pending, polling sleeps for a long interval; load and level-up
		        // events still call RefreshOffers directly.
		        _tm = 1000f;
	        }
        }

		/// <summary>
		/// Starts the cooldown from now, e.g. a Cooldown of 43200 at clock 1000 sets timeout to
		/// 44200, then clears the offer and hides the button.
		/// </summary>
		void StopOffer() {
			if(Offer != null) {
				offertime = -1;
				timeout = Clocks.time + Offer.Cooldown;
				Offer = null;
			}
			ReFreshUI ();
			_tm = 0.5f;
		}
		
        void RefreshOffers(bool pIsOn)
        {
            // Selection runs only once the cooldown has passed, no offer is live and the player is
            // the current one.
            if (timeout < Clocks.time && !active && pIsOn) {
	            //look for active offers
                int paysSum = BankBundles.BuySum;
                int level = Player.Current.level;
                Offer = null;
                
                for (int i = 0; i < offers.Count; i++)
                {
                    Offer = offers[i];

                    // With CheckPays set, the bank purchase sum must fall within minPays..maxPays
                    // inclusive; for example, a sum of 5 skips an offer whose minPays is 10.
                    if (Offer != null && Offer.CheckPays)
                    {
                        if (paysSum < Offer.minPays)
                        {
                            Offer = null;
                            continue;
                        }

                        if (paysSum > Offer.maxPays)
                        {
                            Offer = null;
                            continue;
                        }
                    }

                    // The player's level must be at least LevelStart.
                    if (Offer != null && Offer.LevelStart > level)
                    {
                        Offer = null;
                        continue;
                    }

                    if (Offer != null && timeout > 0 && timeout > Clocks.time)
                    {
                        Offer = null;
                        continue;
                    }

                    if (Offer != null)
                        break;
                }
                if (Offer != null) {
	                if(!active)
	                this.CallTimeout(() => {
		                GUIManager.Instance.CallInQueue(ShowOffer);
	                }, 5f);
	                StartOffer(Offer);
                }
            }
			ReFreshUI();
			_tm = 0.5f;
        }

        /// <summary>
        /// An end time that is still in the future, such as one restored by Load, is kept, so
        /// reloading does not extend the offer.
        /// </summary>
        void StartOffer(OfferType pOffer) {
	        if (offertime < Clocks.time)
	        {
		        offertime = Clocks.time + pOffer.offerTime;
	        }
	        timeout = -1;
			ReFreshUI ();
        }

        void ReFreshUI() {
            UIMainInterface.MainInterface.RefreshOfferButton(active && Player.Current.IsCurrent());
        }

        /// <summary>
        /// True only with an offer chosen, its end time not yet passed and no cooldown pending.
        /// </summary>
        bool active
        {
            get
            {
                if (Offer == null)
                    return false;
                if (offertime < Clocks.time)
                    return false;
                if (timeout > Clocks.time)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Returns null for a player other than the current one, and leaves out any value that is
        /// not positive.
        /// </summary>
        JsonObject Save(Player pPlayer)
        {
            JsonObject obj = null;
            if (pPlayer.IsCurrent())
            {
                obj = new JsonObject();

                if (timeout > 0)
                {
                    obj.Add("to", timeout);
                }

                if (offertime > 0)
                {
                    obj.Add("ot", offertime);
                }
            }

            return obj;
        }

        /// <summary>
        /// Keys that are missing reset to -1; afterwards RefreshOffers restarts selection with the
        /// restored times.
        /// </summary>
        void Load(Player pPlayer, JsonObject _data)
        {
            if (pPlayer.IsCurrent())
            {
                if (_data == null)
                {
                    offertime = -1;
                    timeout = -1;
                }
                else
                {
                    if (_data.ContainsKey("ot"))
                        offertime = JSONHelper.Get<long>(_data, "ot", 0);
                    else
                        offertime = -1;
                    if (_data.ContainsKey("to"))
                        timeout = JSONHelper.Get<long>(_data, "to", 0);
                    else
                        timeout = -1;
                }

                RefreshOffers(true);
            }
        }
    }

    /// <summary>
    /// Offer definition set in the inspector; the times are in the same units as Clocks.time.
    /// </summary>
    [Serializable]
    public class OfferType
    {
	    public string _tag;
	    public string _baseTag;
	    public int LevelStart;
	    public bool CheckPays;
	    public int minPays;
	    public int maxPays;
	    public int offerTime = 3600;	//1 hour to active offer
	    public long Cooldown = 43200;	//next offer in 12 hours (43200 seconds) from time Completion 
    
	    /// <summary>
	    /// Both goods are looked up by tag in BankBundles on every access.
	    /// </summary>
	    public VirtualGood myGood
	    {
		    get
		    {
			    return BankBundles.getByTag(_tag);
		    }
	    }
	    public VirtualGood baseGood
	    {
		    get
		    {
			    return BankBundles.getByTag(_baseTag);
		    }
	    }
	    public int sale
	    {
		    get
		    {
			    // Discount percentage: 100 minus the offer price expressed as a percentage of the
			    // base price, rounded to an integer.
			    return Mathf.RoundToInt(100-myGood._price/baseGood._price*100f);
		    }
	    }
    }
}
