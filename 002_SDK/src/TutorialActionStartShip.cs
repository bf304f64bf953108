/*
 * Tutorial step that force-starts the player's port entity; it completes immediately, and if no
 * port is found it logs and completes anyway.
 */
using Mimenia.SDK;
using Mimenia.SDK.Tutorial;
using Mimenia.SDK.IAP;
using Mimenia.SDK.Entities.Fabrics;
using UnityEngine;

public class TutorialActionStartShip : Mimenia.SDK.Tutorial.TutorialAction
{
    public const string Name = "Misc/StartShip";

    protected override void Begin()
    {
        var port = Player.Current.Entities.GetEntity<EntityPort>();
        if (port == null)
        {
            Debug.Log("Port is not found!");

            Complete();
            return;
        }
        port.ForceStart();

        Complete();
    }
}
