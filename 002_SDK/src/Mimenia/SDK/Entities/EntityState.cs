namespace Mimenia.SDK.Entities
{
    public enum EntityState { IDLE, MOVE }
}
