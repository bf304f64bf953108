/*
 * A button that, after the base pointer-up handling, opens Tapjoy offers or requests them.
 */
using Mimenia.SDK.Plugins;
using UnityEngine;
using UnityEngine.EventSystems;

public class TapJoyButton : EnhancedButton
{

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        TapjoyMimenia.ShowOffers();
    }
}
