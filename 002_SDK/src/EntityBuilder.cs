using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Tools;

/// <summary>
/// A construction site (the database's entry of this class) building an entity in that entity's
/// time under its tent: the tent drops on the confirm, shows its ribbon when the time is up, and
/// the player's final tap opens it and builds the entity.
/// </summary>
public class EntityBuilder : EntityBase, TentGenerator.ITent
{
    public static event Action<EntityBuilder, bool> OnGlobalConfirm;
    public static event Action<EntityBuilder, bool> OnGlobalBuilt;

    public event Action<bool> OnConfirm;
    public event Action OnFinalClick;

    EntityData entity;
    long readyAt;

    /// <summary>
    /// The entity being built.
    /// </summary>
    public EntityData Entity { get { return entity; } }

    /// <summary>
    /// What a builder names, to whoever holds it as a builder (OnGlobalConfirm, OnGlobalBuilt): the
    /// entity being built.
    /// </summary>
    public new EntityData EntityData { get { return entity; } }

    /// <summary>
    /// Places a construction site of the entity for the current player, confirmed.
    /// </summary>
    public static EntityBuilder Construct(EntityData _entity, Vector3 _position)
    {
        EntityData site = EntityDatabase.instance.entries.Cast<EntityData>().First(e => e.EntityType != null && (Type)e.EntityType == typeof(EntityBuilder));
        EntityBuilder builder = (EntityBuilder)New(site, _position, Player.Current.Entities);
        builder.entity = _entity;
        builder.readyAt = Clocks.time + _entity.Time;
        builder.Place();
        builder.OnConfirm.Execute(true);
        OnGlobalConfirm.Execute(builder, true);
        return builder;
    }

    protected override void Init()
    {
        base.Init();
        TentGenerator tent = ViewObject.GetComponent<TentGenerator>();
        tent.Size = entity.Size;
        ViewObject.StartCoroutine(ShowRibbon(tent));
    }

    IEnumerator ShowRibbon(TentGenerator _tent)
    {
        while (Clocks.time < readyAt)
            yield return null;
        _tent.RibbonVisible = true;
    }

    /// <summary>
    /// The final tap, once the time is up.
    /// </summary>
    public override void OnTap()
    {
        if (Clocks.time >= readyAt)
            OnFinalClick.Execute();
    }

    /// <summary>
    /// The entity takes the site's place; the tent, left standing, clears itself away.
    /// </summary>
    public void Build()
    {
        Destroy(false, false);
        Create(entity, ViewObjectPosition, Player.Entities);
        OnGlobalBuilt.Execute(this, true);
    }

    public override JsonObject Serialize()
    {
        JsonObject save = base.Serialize();
        save["entity"] = entity.id;
        save["ready"] = readyAt;
        return save;
    }

    public override void Deserialize(JsonObject _data)
    {
        base.Deserialize(_data);
        entity = (EntityData)EntityDatabase.instance[_data.Get<int>("entity")];
        readyAt = _data.Get<long>("ready");
    }
}
