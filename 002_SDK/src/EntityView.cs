using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Entities;

/// <summary>
/// The view object of an entity; a tap on it is the camera's click and the entity's tap.
/// </summary>
public class EntityView : MonoBehaviour, IClickable
{
    public EntityBase Entity { get; internal set; }

    public void OnTap()
    {
        GameCamera.Click(transform);
        Entity.OnTap();
    }
}
