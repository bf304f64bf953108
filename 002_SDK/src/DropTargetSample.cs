/*
 * Minimal IDropTarget example that offers its own GameObject as the drop target, with no animator
 * and no drop trigger name.
 */
using Mimenia.SDK.GUI;

using UnityEngine;

public class DropTargetSample : MonoBehaviour, IDropTarget
{
    public GameObject GetTarget()
    {
        return gameObject;
    }

    public Animator GetAnimator()
    {
        return null;
    }

    public string GetAnimatorDropTriggerName()
    {
        return null;
    }
}
