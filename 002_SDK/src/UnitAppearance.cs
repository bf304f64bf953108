using UnityEngine;

public class UnitAppearance : MonoBehaviour
{
    public string[] IdleAnimationStates;
}
