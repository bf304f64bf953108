using System;
using UnityEngine;

public abstract class TownUnit : MonoBehaviour
{
    protected virtual float GetHalfSize() { throw new NotImplementedException(); }
}
