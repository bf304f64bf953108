using UnityEngine;

/// <summary>
/// A button that can pulse to draw the player's eye.
/// </summary>
public class EnhancedButton : UnityEngine.UI.Button
{
    public void Pump()
    {
        TweenScaleMulti.Begin(gameObject, 0.5f, Vector3.one, Vector3.one * 1.2f, Vector3.one);
    }
}
