using System;
using Mimenia.SDK.Entities;

public class EntityCustomer : EntityCitizen
{
    public bool TryRejectQuest() { throw new NotImplementedException(); }
    public bool TryCompleteQuest() { throw new NotImplementedException(); }
}
