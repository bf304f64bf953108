/*
 * Lists storage sprites by level, each inspector-set entry pairing a level number with the sprite
 * shown.
 */
using System;
using UnityEngine;

namespace Mimenia.SDK.Entities
{
    public class Store : MonoBehaviour
    {
        public Store.StorageUpgradeSprite[] StorageUpgradeSprites;
        [System.Serializable] public class StorageUpgradeSprite
        {
            public int Level;
            public Sprite StorageSprite;
        }
    }
}
