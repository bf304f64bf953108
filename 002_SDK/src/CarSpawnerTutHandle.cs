/*
 * Tutorial step that copies IsEnabled onto the car spawner singleton and then completes at once.
 */
using UnityEngine;
using Mimenia.SDK.Tutorial;

public class CarSpawnerTutHandle : TutorialAction
{
    public const string Name = "CB/CarSpawnerStatus";
    public bool IsEnabled = true;

    protected override void Begin()
    {
        CarSpawner.Instance.IsEnabled = IsEnabled;
        Complete();
    }
}
