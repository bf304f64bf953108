/*
 * A town unit whose half size is always 3.5.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TownUnitCar : TownUnit
{

    protected override float GetHalfSize()
    {
        return 3.5f;
    }
}
