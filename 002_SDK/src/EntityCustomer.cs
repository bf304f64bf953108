using Mimenia.SDK.Entities;

public class EntityCustomer : EntityCitizen
{
    public bool TryRejectQuest() { throw null; }
    public bool TryCompleteQuest() { throw null; }
}
