using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
    public SkeletonDataAsset skeletonDataAsset;
    public virtual void Reset() { throw null; }
}
