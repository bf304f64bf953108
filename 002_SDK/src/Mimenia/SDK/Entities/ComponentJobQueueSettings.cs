/*
 * Recipe list asset; EntityProducer collects the item of RecipeList[0] only.
 */
using System.Collections.Generic;
using UnityEngine;
using Mimenia.SDK.Items;

namespace Mimenia.SDK.Entities
{
    public class ComponentJobQueueSettings : ScriptableObject
    {
        public List<ItemCraftData> RecipeList;
    }
}
