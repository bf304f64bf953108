using UnityEngine;

namespace Mimenia.SDK
{
    public abstract class PlayerStored : MonoBehaviour
    {
        public Player Player { get { throw null; } }
        public virtual void BeforeDeserialize() { throw null; }
        public virtual JsonObject Serialize() { throw null; }
        public virtual void Deserialize(JsonObject _data) { throw null; }
    }
}
