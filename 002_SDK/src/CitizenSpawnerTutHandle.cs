/*
 * Tutorial step that copies IsEnabled onto the citizen spawner singleton and completes in the same
 * call.
 */
using UnityEngine;
using Mimenia.SDK.Tutorial;

public class CitizenSpawnerTutHandle : TutorialAction
{
    public const string Name = "CB/CitizenSpawnerStatus";
    public bool IsEnabled = true;

    protected override void Begin()
    {
        CitizenSpawner.Instance.IsEnabled = IsEnabled;
        Complete();
    }
}
