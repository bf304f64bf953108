using System.Linq;
using UnityEngine;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Fences
{
    /// <summary>
    /// The fences of houses: a house's fence is the "Fence" part of its view.
    /// </summary>
    public class HouseFenceBuilder : MonoBehaviour
    {
        public static HouseFenceBuilder Instance;

        /// <summary>
        /// What a fence costs.
        /// </summary>
        [SerializeField] private Item price;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// The house (current player's entity with that id) has a fence; side: the side asked for,
        /// -1 any.
        /// </summary>
        public bool FenceExists(ushort entityId, int side)
        {
            return Fence(entityId) != null;
        }

        /// <summary>
        /// Lays the fence out again around the house's size.
        /// </summary>
        public void ReBuild(ushort entityId)
        {
            EntityBase house = House(entityId);
            Fence(entityId).localScale = house.EntityData.Size;
        }

        public Item GetFencePrice(ushort entityId)
        {
            return new Item(price.id, price.Count);
        }

        public void DeleteFence(ushort entityId)
        {
            Transform fence = Fence(entityId);
            if (fence != null)
                Destroy(fence.gameObject);
        }

        static EntityBase House(ushort _entityId)
        {
            return Player.Current.Entities.GetEntities(e => e.ID == _entityId).FirstOrDefault();
        }

        static Transform Fence(ushort _entityId)
        {
            EntityBase house = House(_entityId);
            return house != null && house.ViewObject != null ? house.ViewObjectTransform.Find("Fence") : null;
        }
    }
}
