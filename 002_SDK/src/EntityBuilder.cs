using System;
using Mimenia.SDK.Entities;

public class EntityBuilder : EntityBase
{
    public static event Action<EntityBuilder, bool> OnGlobalConfirm;
    public static event Action<EntityBuilder, bool> OnGlobalBuilt;
    public EntityData Entity { get { throw new NotImplementedException(); } }
}
