/*
 * Entity view that loads the skeleton asset from the entity data's "skel" value and resets the
 * skeleton.
 */
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using UnityEngine;

public class SkeletonHandle : MonoBehaviour, IEntityView
{
    public SkeletonAnimation Skeleton;

    /// <summary>
    /// Fills Skeleton from the same object.
    /// </summary>
    void Reset()
    {
        Skeleton = GetComponent<SkeletonAnimation>();
    }

    public void Init(EntityBase _base, EntityData _data)
    {
        Skeleton.skeletonDataAsset = _FilterValuesHelper.GetValue<SkeletonDataAsset>(_data, "skel", null);
        Skeleton.Reset();
    }
}
