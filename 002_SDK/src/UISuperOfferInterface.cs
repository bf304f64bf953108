/*
 * Window that shows the live special offer: its amount, the old and new prices, the discount and a
 * countdown. Show must be used to open it, because OnOpen reads the offer it stores. Update
 * redraws the remaining time every half second from SpecialOffers.offertime and closes the window
 * when it reaches zero. Buying starts a store purchase by the good's tag and closes the window.
 */
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.CommandBar;
using Mimenia.SDK.GUI;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using Mimenia.SDK.Tools;
using UnityEngine.UI;

public class UISuperOfferInterface : WindowBase
{
    [SerializeField] private Button closeButton;
    [SerializeField] private Button buyNowButton;
    [SerializeField] private Text timeText;
    [SerializeField] private TimeSlider slider;
    [SerializeField] private Text saleValueText;
    [SerializeField] private Text oldPrice;
    [SerializeField] private Text newPrice;
    [SerializeField] private Text salePercent;

    private OfferType myOffer;
    
    void BuyDiamondsNow()
    {
		if(myOffer != null && myOffer.myGood != null) {
            Mimenia.SDK.IAP.IAPWrapper.Purchase(myOffer.myGood.tag);
        } else {
            Debug.LogError("offer is null");
        }
        Close();
    }

    public override void OnOpen()  {
        buyNowButton.onClick.AddListener(BuyDiamondsNow);
        closeButton.onClick.AddListener(() => Close());
        
        // The slider starts at the remaining time out of the offer's full length; for example, an
        // end time of 1000 at clock 400 shows 600 of 3600.
        slider.SetWithoutAnimation(-(int)(Clocks.time-SpecialOffers.offertime), myOffer.offerTime);
        
        saleValueText.text = myOffer.myGood.amount.ToString();
        oldPrice.text = myOffer.baseGood.price;
        newPrice.text = myOffer.myGood.price;
        salePercent.text = "-" + myOffer.sale + "%";
        
        base.OnOpen();
    }

    public override void OnClose() {
        myOffer = null;
        buyNowButton.onClick.RemoveAllListeners();
        closeButton.onClick.RemoveAllListeners();
        // On closing, the main offer button gets a pump animation.
        UIMainInterface.MainInterface.SpecialOfferButton.GetComponent<EnhancedButton>().Pump();
        base.OnClose();
    }
    
    private float _tm = -1;
    private void Update() {
        if (_tm > 0) {
            _tm -= Time.deltaTime;
            return;
        }
        
        _tm = 0.5f;

        var time = SpecialOffers.offertime - Clocks.time;

        // Remaining time is clamped at zero and the window closes once the offer has expired.
        if (time <= 0) {
            time = 0;
            Close();
        }

        slider.Value = (int) time;
    }
    
    public void Show(OfferType pOffer) {
	    myOffer = pOffer;
	    Open();
    }
}
