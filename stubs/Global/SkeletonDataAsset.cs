using UnityEngine;

public class SkeletonDataAsset : ScriptableObject
{
}
