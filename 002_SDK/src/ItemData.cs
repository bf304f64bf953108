using Mimenia.SDK;
using Mimenia.SDK.Entities;
using Mimenia.SDK.Items;
using System;
using System.Collections.Generic;

using UnityEngine;

[Serializable]
public class ItemData : DatabaseEntry
{
    public ItemCategory Category;
    public int BasicPrice = 0;
    public float ExpOnUse;
    public int TagMask;
	[SerializeField] string _descriptionPrefix;
    public QuestData QuestRequired;
	/// <summary>
	/// не вес, не слот, не склад
	/// </summary>
	public bool Weightless;
    public int Level = 0;
	[SerializeField] ItemCraftData recipe;

    public ItemData()
    {

    }

    /// <summary>
    /// Проверка по тегу
    /// </summary>
    /// <param name="_tag"></param>
    /// <returns></returns>
    public bool GotTag(string _tag)
    {
        int _tagIndex = ItemDatabase.instance.Tags.IndexOf(_tag);

        if (_tagIndex < 0)
            return false;

        // Tag index n tests bit n of TagMask, so a tag at index 3 checks the mask value 8.
        return ((TagMask & (1 << _tagIndex)) > 0);
    }

    /// <summary>
    /// Префикс к описанию объекта, для эффектрированости
    /// </summary>
    public string descriptionPrefix
    {
        get
        {
            // Fallback order is own prefix, then category default, then the item name.
            if (!String.IsNullOrEmpty(_descriptionPrefix))
            {
                return _descriptionPrefix;
            }
            // A category without settings has no default.
            ItemDatabase.CategorySettings categorySettings = ItemDatabase.instance.categorySettings.Find(e => e.category == Category);
            string categoryPrefix = categorySettings != null ? categorySettings.defaultPrefix : null;
            if (!String.IsNullOrEmpty(categoryPrefix))
            {
                return categoryPrefix;
            }
			
            return name;
        }
        set
        {
            
            var categorySettings = ItemDatabase.instance.categorySettings.Find(e => e.category == Category);
            var categoryPrefix = categorySettings != null ? categorySettings.defaultPrefix : null;
            // A value equal to the category default, or to the name where there is no default, is
            // stored as empty, so the getter keeps following the category setting and the name.
            if (value == categoryPrefix || (value == name && String.IsNullOrEmpty(categoryPrefix)))
            {
                _descriptionPrefix = string.Empty;
            }
            else if (value != name || !String.IsNullOrEmpty(categoryPrefix))
            {
                _descriptionPrefix = value;
            }
        }
    }
	
	public ItemCraftData Recipe
	{
		get 
		{
			if (recipe == null)
			{
				// With no assigned recipe, a default is built and kept that makes one of this item
				// at level 200.
				recipe = new ItemCraftData
				{
						Item = new Mimenia.SDK.Items.Item(this, 1),
						Level = 200,
				};
			}
			
			// Reassigned on every read, not only when the default recipe is created.
			recipe.Item.Data = this;	//для шелл предметов
			
			return recipe;
		}
		set { recipe = value;}
	}
	
	/// <summary>
    /// Получение рецепта для текущего итема
    /// </summary>
    /// <returns></returns>
    public ItemCraftData GetRecipe()
    {
        return Recipe;
    }

    /// <summary>
    /// Получение рецепта для текущего итема
    /// </summary>
    /// <param name="_entity"></param>
    /// <returns></returns>
    public ItemCraftData GetRecipe(EntityData _entity)
    {
		var settings = _entity.GetSettings<ComponentJobQueueSettings>();
		if (settings == null)
			return recipe;
        var _foundRecipe = settings.RecipeList.Find(t => t.Item.Data == this);
        return (_foundRecipe != null) ? _foundRecipe : recipe;	//оставить, если обнуленный продукт по рецепту
    }

    /// <summary>
    /// Получение рецепта для текущего итема
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    public ItemCraftData GetRecipe(EntityBase _data)
    {
        return GetRecipe(_data.EntityData);
    }

    /// <summary>
    /// Получение рецепта для текущего итема
    /// </summary>
    /// <param name="_data"></param>
    /// <returns></returns>
    public ItemCraftData GetRecipe(iComponentData _data)
    {
        return GetRecipe(_data.Entity.EntityData);
    }

    public bool CanBeProduced(Player pPlayer)
    {
        if (Level > pPlayer.level)
            return false;

        // The quest check applies only below quest level + 2, so for a level 5 quest a level 7
        // player skips it.
        if (QuestRequired != null && QuestRequired.Level + 2 > pPlayer.level) //level, kind of hack
        {
            var isFoundQuest = false;
            foreach (var q in pPlayer.Quests.AllQuests)
            {
                // An active quest counts the same as a completed one.
                if (q.IsComplete(QuestRequired) || ((bool)q.GetActive(QuestRequired))) {
                    isFoundQuest = true;
                    break;
                }
            }

            if (!isFoundQuest)
                return false;
        }

        return true;
    }


    public bool CanBeProducedNow(Player player)
    {
        var allProducers = player.Entities.GetEntities<EntityProducer>();
        foreach (var producer in allProducers)
        {
			var holder = producer.GetSettings<ComponentJobQueueSettings>();
            if (holder != null)
            {
				foreach (var r in holder.RecipeList)
				{
					//нет смысла сравнивать тут через EntityData, так как можно одинаковые entity назначить
					if (r.Item.id == this.id)
						return true;
				}
            }
        }


        // An item also counts as available if the player owns any entity whose data is one of its
        // droppers.
        var allDroppers = player.Entities.GetEntities<EntityBase>();
        var droppers = ToolsDropper.GetDroppers(this);
        for (int j = 0; j < droppers.Length; j++)
        {
            EntityData entity = droppers[j];
            if(allDroppers.Find(x => x.EntityData==entity) != null)
                return true;
        }


        return false;
    }

    /// <summary>
    /// Цена за бриллианты
    /// </summary>
    public int hardPrice
    {
        // Rounds up, so a rate of 0.01 with BasicPrice 150 gives 1.5 and costs 2.
        get { return Mathf.CeilToInt(ItemDatabase.instance.SoftToHard * BasicPrice); }
    }
	
    public bool craftable
    {
        get 
		{
            ItemDatabase.CategorySettings categorySettings = ItemDatabase.instance.categorySettings.Find(e => e.category == this.Category);
            // Categories with no settings entry are never craftable.
            return categorySettings != null && categorySettings.craftProduct;
        }
    }

    public bool craftUsable
    {
        get 
		{
            ItemDatabase.CategorySettings categorySettings = ItemDatabase.instance.categorySettings.Find(e => e.category == this.Category);
            return categorySettings != null && categorySettings.craftComponent;
        }
    }
	
    public override List<UnityEngine.ScriptableObject> ComponentList ()
	{
		return null;
	}

	public override string GetCategoryKey ()
	{
		return Category.ToString ();
	}

	public override byte GetCategoryID ()
	{
		return (byte)Category;
	}
	
	public override void SetCategory (byte _categoryID)
	{
		Category = (ItemCategory)_categoryID;
	}
}
