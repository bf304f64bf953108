/*
 * Clears a box-shaped area of the map when the player's version changes. Entities inside the
 * collider bounds are handled by category, unless their ID is in EntitiesToIgnore. Clicker and
 * garbage entities are destroyed, and all others are moved to storage. Path and road points inside
 * the box are deleted, except those close to a listed ignore position. If anything went to storage
 * for the current player, the LaunchOnTrigger tutorial begins.
 */
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Road;
using Mimenia.SDK.Tutorial;

[ExecuteInEditMode]
public class VCFreeArea : VCReactor
{
    public ushort[] EntitiesToIgnore;

    public List<Vector3> RoadsToIgnore = new List<Vector3>();
    public List<Vector3> PathToIgnore = new List<Vector3>();
    public BoxCollider Collider;

    [Tooltip("Запускать сценку если какая-то сущность была перенесена на склад")]
    public Tutorial LaunchOnTrigger;

    protected override void OnVersionChanged(Mimenia.SDK.Player _player)
    {
        var onNextUpdate = false;

        // ToList copies the collection before entities are destroyed or moved to storage.
        _player.Entities.GetEntities().ToList().ForEach(entity =>
        {
            if (EntitiesToIgnore.Contains(entity.ID)) return;

            if (IsInside(entity.ViewObjectPosition))
            {
                switch (entity.EntityData.Category)
                {
                    case EntityCategory.Clicker:
                    case EntityCategory.Garbage:
                        entity.Destroy(false, true);
                        break;
                    default:
                        _player.Entities.AddEntityInStorage(entity, true);
                        onNextUpdate = true;
                        break;
                }
            }
        });

        var removePath = new List<RoadPoint>();

        foreach (var point in Path.Instance.Points.Values)
        {
            if (this.IsInside(point, PathToIgnore))
            {
                removePath.Add(point);
            }
        }

        Path.Instance.Delete(removePath, true);

        // The list is reused for road points, so it must be emptied after the path deletion.
        removePath.Clear();

        foreach (var point in TheRoad.Instance.Points.Values)
        {
            if (IsInside(point, RoadsToIgnore)) removePath.Add(point);
        }

        TheRoad.Instance.Delete(removePath);

        // Если была добавлена сущность - запустить сценку
        if (onNextUpdate && LaunchOnTrigger != null && _player.IsCurrent()) LaunchOnTrigger.Begin();
    }

    private bool IsInside(Vector3 _position)
    {
        // The box is axis-aligned and uses the collider's unscaled size around the transform
        // position, so rotation and scale are ignored.
        return Collider != null && _position.IsInside(new Bounds(transform.position + Collider.center, Collider.size));
    }

    private bool IsInside(RoadPoint _point, List<Vector3> _ignoreList)
    {
        var p = _point.PointToWorld3D;

        foreach (var point in _ignoreList)
        {
            // A squared distance of 0.2 keeps points within about 0.45 units of an ignore
            // position.
            if ((p - point).sqrMagnitude <= 0.2f) return false;
        }

        return IsInside(p);
    }

    private void Reset()
    {
        // Reuses a child box collider or adds one, and makes it a trigger.
        Collider = GetComponentInChildren<BoxCollider>() ?? gameObject.AddComponent<BoxCollider>();
        Collider.isTrigger = true;
    }
}
