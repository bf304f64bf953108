namespace Mimenia.SDK.Entities
{
    /// <summary>
    /// IDLE: not sent anywhere (or stopped); MOVE: walking; WAIT: arrived, staying at its target.
    /// </summary>
    public enum EntityState { IDLE, MOVE, WAIT }
}
