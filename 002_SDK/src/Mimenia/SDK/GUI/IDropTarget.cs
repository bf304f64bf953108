/*
 * Describes a drop target: its object, animator and drop trigger name.
 */
using UnityEngine;

namespace Mimenia.SDK.GUI
{
    public interface IDropTarget
    {
        GameObject GetTarget();
        Animator GetAnimator();
        string GetAnimatorDropTriggerName();
    }
}
