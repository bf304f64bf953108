// Stands in for the Spine runtime for Unity (pre-3.2): a skeleton built from its data asset (nothing is drawn).
using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
}

public class SkeletonRenderer : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;

    /// <summary>The name of the skeleton built from the asset; null when there is no asset.</summary>
    public string skeletonName;

    /// <summary>Rebuilds the skeleton from the current asset.</summary>
    public virtual void Reset()
    {
        skeletonName = skeletonDataAsset == null ? null : skeletonDataAsset.name;
    }
}

public class SkeletonAnimation : SkeletonRenderer
{
}
