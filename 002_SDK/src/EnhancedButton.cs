using System;
using UnityEngine.UI;

public class EnhancedButton : UnityEngine.UI.Button
{
    public void Pump() { throw new NotImplementedException(); }
}
