using UnityEngine;

namespace Mimenia.SDK
{
    /// <summary>
    /// A component of the player object kept in the player's save (under its NameShort constant,
    /// else its type name).
    /// </summary>
    public abstract class PlayerStored : MonoBehaviour
    {
        /// <summary>
        /// The player this component belongs to (on the same object).
        /// </summary>
        public Player Player { get { return GetComponent<Player>(); } }

        /// <summary>
        /// Called on every stored component before any of them is deserialized.
        /// </summary>
        public virtual void BeforeDeserialize()
        {
        }

        /// <summary>
        /// The data to save; null saves nothing.
        /// </summary>
        public abstract JsonObject Serialize();

        /// <summary>
        /// Takes the saved data back; null when nothing was saved.
        /// </summary>
        public abstract void Deserialize(JsonObject _data);
    }
}
