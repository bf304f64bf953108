using UnityEngine;

/// <summary>
/// The inspector hides the field while playing.
/// </summary>
public class HideInPlayAttribute : PropertyAttribute
{
}
